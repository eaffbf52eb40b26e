using System.Drawing;
using Qualevel.Common;
using Qualevel.Data;

namespace Qualevel.Soft
{
	/// <summary>
	/// 登记住房 (WebSite module 35): the modify form's fields for a house registered on the
	/// website (record WebSite.Curid). Saving completes the record, claims it for the user
	/// and publishes it (登记 1/4 → 在售 0 / 在租 3). regretail does the same for shops (36).
	/// </summary>
	public class reghouse : modihouse
	{
		public reghouse() : this(35)
		{
		}

		protected reghouse(int mod) : base(mod)
		{
			this.recid = WebSite.Curid;
			this.Name = "reghouse";
			this.Text = "reghouse";
			this.Location = new Point(3, 95);
			this.ClientSize = new Size(794, 475);
		}

		protected override bool Allowed()
		{
			return Struser.userinfo.state == 3;
		}

		protected override void AfterSave()
		{
			int t = I("type") % 3 == 1 ? I("type") - 1 : I("type");
			if (retail)
			{
				DbUpdate.converretail(Utils.myid, recid);
				DbUpdate.updateretailid(t, I("licit"), recid);
			}
			else
			{
				DbUpdate.converhouser(Utils.myid, recid);
				DbUpdate.updatehouserid(t, I("licit"), recid);
			}
		}

		protected override void retClick(object sender, System.EventArgs e)
		{
			WebSite.MyPar.tableLayoutPanel2.Visible = true;
			WebSite.MyPar.tableLayoutPanel3.Visible = true;
			WebSite.MyPar.tableLayoutPanel4.Visible = true;
			WebSite.MyPar.execution(WebSite.Curpage);
			this.Controls.Clear();
			this.Dispose();
			this.Close();
		}
	}
}
