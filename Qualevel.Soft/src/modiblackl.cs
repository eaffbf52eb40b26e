/*
 * Loads one agency-list entry of the current module into the name, phone and place fields that
 * addblackl's rows use, and writes them back to the same id through updateblackl. Allowed returns
 * the blacklmodi permission.
 */
using System.Data;
using System.Windows.Forms;
using Qualevel.Data;
using Qualevel.Common;

namespace Qualevel.Soft
{
    /// <summary>
    /// Agency-list edit form: addblackl's rows filled from the record, saved through
    /// updateblackl.
    /// </summary>
    public class modiblackl : addblackl
    {
        public modiblackl()
        {
            caption = "中介名单修改";
            // The id is taken once, at construction, so LoadRecord and Save work on the same
            // record even if Utils.artid changes later.
            recid = Utils.artid;
            this.Name = "modiblackl";
            this.Text = "modiblackl";
        }

        protected override bool LoadRecord()
        {
            DataTable dt = Dataoper.IdTable(Utils.Module, recid);
            if (dt.Rows.Count <= 0)
            {
                MessageBox.Show("您需要查看的信息不存在!");
                // When no row matches the id, the form goes back through retClick and LoadRecord
                // reports false.
                retClick(this, null);
                return false;
            }
            DataRowView row = dt.DefaultView[0];
            name = row["blackl_name"].ToString();
            tel = row["blackl_tel"].ToString();
            tel2 = row["blackl_tel2"].ToString();
            place = row["blackl_place"].ToString();
            return true;
        }

        protected override bool Allowed()
        {
            return Struser.strperm.blacklmodi;
        }

        protected override bool Save()
        {
            return DbUpdate.updateblackl(name, tel, tel2, place, recid);
        }
    }
}
