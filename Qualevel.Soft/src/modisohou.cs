using System.Data;
using System.Drawing;
using Qualevel.Common;
using Qualevel.Data;

namespace Qualevel.Soft
{
	/// <summary>
	/// 已搜房源 → 录入 (sofang): the house entry form pre-filled from the scraped SoText record
	/// sofang.domid; after the house is saved the record is marked 已添加 (tianjia 1).
	/// </summary>
	public class modisohou : addhouse
	{
		private DataRow so;

		public modisohou() : base(1, false)
		{
			this.Name = "modisohou";
			this.Text = "modisohou";
			this.Location = new Point(3, 53);
		}

		protected override void Prefill()
		{
			DataTable dt = Sqlser.IdXmlTable("SoText", sofang.domid.ToString());
			if (dt.Rows.Count <= 0)
			{
				return;
			}
			so = dt.Rows[0];
			// hux is "N室N厅N卫" as the scrapers write it.
			string[] hux = so["hux"].ToString().Split('室', '厅', '卫');
			if (hux.Length > 2)
			{
				Fill("spartroom", hux[0]);
				Fill("sparthall", hux[1]);
				Fill("bath", hux[2]);
			}
			Fill("title", so["title"].ToString());
			Fill("property", so["xingm"].ToString());
			Fill("tel", so["tel"].ToString());
			Fill("price", so["jiage"].ToString());
			Fill("area", so["mianji"].ToString());
			Fill("floor", so["lc"].ToString());
			Fill("allfloor", so["zlc"].ToString());
			Fill("decor", so["zhxiu"].ToString());
			Fill("toward", so["chaox"].ToString());
			Fill("propertype", so["cq"].ToString());
			Fill("address", so["quy"].ToString() + so["xiaoq"].ToString());
			Fill("addate", so["fangl"].ToString());
			Fill("protype", so["leixin"].ToString());
			Fill("detail", so["view"].ToString());
		}

		/// <summary>
		/// Sqlser.ModiXml replaces the whole node, so every field is written back, tel, view and
		/// url encrypted as the scrapers store them.
		/// </summary>
		protected override void AfterSave()
		{
			if (so == null)
			{
				return;
			}
			string xml = "";
			foreach (DataColumn c in so.Table.Columns)
			{
				string v = c.ColumnName == "tianjia" ? "1" : so[c].ToString();
				v = (c.ColumnName == "tel" || c.ColumnName == "view" || c.ColumnName == "url") ? Utils.Encrypt(v) : Utils.FilterXml(v);
				xml += "<String name=\"" + c.ColumnName + "\">" + v + "</String>";
			}
			Sqlser.ModiXml("SoText", so["artid"].ToString(), xml);
		}

		protected override void retClick(object sender, System.EventArgs e)
		{
			sofang.MyFrm.soinfo(sofang.curpage);
			this.Controls.Clear();
			this.Dispose();
			this.Close();
		}
	}
}
