using System.Data;
using System.Windows.Forms;
using Qualevel.Data;
using Qualevel.Common;

namespace Qualevel.Soft
{
    /// <summary>
    /// Staff edit screen: addadmins' rows filled from the record and saved through updateadm.
    /// The password box starts empty; left empty, the stored hash is kept.
    /// </summary>
    public class modiadmins : addadmins
    {
        /// <summary>
        /// A module page (mydata) stays where it is when its record is missing: going back would
        /// reopen it.
        /// </summary>
        protected bool ispage;
        public modiadmins()
        {
            caption = "员工修改";
            recid = Utils.artid;
            this.Name = "modiadmins";
            this.Text = "modiadmins";
        }

        protected override bool LoadRecord()
        {
            DataTable dt = Dataoper.IdTable(Utils.Module, recid);
            if (dt.Rows.Count <= 0)
            {
                MessageBox.Show("您需要查看的信息不存在!");
                if (!ispage)
                {
                    retClick(this, null);
                }
                return false;
            }
            DataRowView row = dt.DefaultView[0];
            username = row["myadm_username"].ToString();
            password = row["myadm_password"].ToString();
            myname = row["myadm_myname"].ToString();
            tel = row["myadm_tel"].ToString();
            trumpet = row["myadm_trumpet"].ToString();
            email = row["myadm_email"].ToString();
            detail = row["myadm_detail"].ToString();
            position = Utils.Maths(row["myadm_position"].ToString());
            post = Utils.Maths(row["myadm_post"].ToString());
            state = Utils.Maths(row["myadm_state"].ToString());
            task = Utils.Maths(row["myadm_task"].ToString());
            permis = Utils.Maths(row["myadm_permis"].ToString());
            stores = Utils.Maths(row["myadm_stores"].ToString());
            filmer = Utils.Maths(row["myadm_filmer"].ToString());
            city = Utils.Maths(row["myadm_city"].ToString());
            isdis = Utils.Maths(row["myadm_isdis"].ToString());
            return true;
        }

        protected override bool Allowed()
        {
            return Struser.strperm.adminsmodi;
        }

        protected override bool Save()
        {
            return DbUpdate.updateadm(username, password, myname, tel, trumpet, position, email, detail, state, task, permis, stores, filmer, city, post, isdis, recid);
        }
    }
}
