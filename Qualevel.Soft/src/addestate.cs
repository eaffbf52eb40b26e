using System;
using System.Windows.Forms;

using Qualevel.Data;
using Qualevel.Common;
using Qualevel.MyForm;

namespace Qualevel.Soft
{
	/// <summary>
	/// Entry form for a new estate: modiestate's rows, pickers and map, without loading a record
	/// and without the picture buttons. It saves through DbInsert.Insertestate.
	/// </summary>
	public class addestate : modiestate
	{
		private AddControl MyAdd = new AddControl();

		public addestate()
		{
			this.Name = "addestate";
			this.Text = "addestate";
		}
		/// <summary>
		/// Builds modiestate's rows 1-9 and the button row with the starting values of the fields
		/// (empty, 0, and the user's own district and store).
		/// </summary>
		protected override void Form_Load(object sender, EventArgs e)
		{
			Controls["jdtable"].Visible = false;
			Controls["tableLayoutPanel3"].Controls["button2"].Visible = false;
			Controls["tableLayoutPanel3"].Controls["button3"].Visible = false;
			this.AcceptButton = MyAdd.Addbutton("sub", "保存", 50, 25, 3, new MouseEventHandler(this.subClick));
			TableLayoutPanel title = AddTable(0);
			title.Controls[0].Text = "楼盘录入";
			tableLayoutPanel1.Controls.Add(title, 0, 0);
			int counts = 1;
			int heights = 35;
			// Type 9 is the 120-pixel description row; 20 falls through to save/cancel.
			foreach (int types in new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 20 })
			{
				int h = types == 9 ? 120 : 30;
				tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, h));
				tableLayoutPanel1.Controls.Add(AddTable(types), 0, counts);
				counts++; heights += h;
			}
			tableLayoutPanel1.RowCount = counts;
			tableLayoutPanel1.Size = new System.Drawing.Size(791, heights);
		}
		string Box(string name)
		{
			return MyAdd.Request(name, tableLayoutPanel1);
		}
		/// <summary>
		/// Same checks as modiestate (nearby estate when hidden, ids, name, address, user state 3)
		/// with the estateadd permission, plus a same-name check within the user's city.
		/// </summary>
		protected override void subClick(object sender, EventArgs e)
		{
			string ss = "";
			foreach (string code in new string[] { "yh", "cs", "xx", "yy", "yj", "ct", "sm" })
			{
				if (((CheckBox)MyAdd.ReqCon(code, tableLayoutPanel1)).Checked)
				{
					ss += code + "、";
				}
			}
			ss = ss.TrimEnd('、');
			string name = Box("name");
			string address = Box("address");
			if (dis <= 0 && nearby <= 0)
			{
				xqClick(sender, e);
				return;
			}
			int city = Struser.userinfo.city;
			if (city > 0 && filmer > 0 && stores > 0 && secid > 0 && !Utils.isNull(name) && !Utils.isNull(address) && Struser.strperm.estateadd && Struser.userinfo.state == 3)
			{
				if (Xmldata.XmlNumber("estate", "[estate_name]='" + name.Replace("'", "''") + "' and [estate_city]=" + city) > 0)
				{
					MessageBox.Show("楼盘有重复！");
					return;
				}
				if (!DbInsert.Insertestate(name, address, Box("devel"), pronat, structu, Box("conarea"), Box("landarea"), Box("setsarea"),
				                           Box("far"), Box("density"), Box("green"), Box("sdate"), Utils.Maths(Box("longi")), Utils.Maths(Box("lati")),
				                           proadm, Box("proadmcom"), Box("tel"), Box("bus"), Box("Parking"), ss, CHS2PinYin.GetPYabb(name), Box("detail"),
				                           Utils.Maths(Box("build")), Utils.Maths(Box("unit")), Utils.Maths(Box("holds")), Utils.Maths(Box("bankass")),
				                           Utils.Maths(Box("Taxguide")), secid, stores, filmer, city, being, 0, dis, nearby))
				{
					MessageBox.Show("保存楼盘失败！请检查服务器状态！");
					return;
				}
				MessageBox.Show("恭喜！保存楼盘成功！");
				retClick(sender, e);
				return;
			}
			MessageBox.Show("城市、片区、路段、门店不能为空！或者您的权限不足！");
		}
	}
}
