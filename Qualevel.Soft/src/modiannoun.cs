/*
 * Loads one notice of the current module, chosen by Utils.artid, into the title, view, type and
 * user fields that addannoun's rows use, and writes them back to the same id through updateannoun.
 * Allowed returns the announmodi permission.
 */
using System.Data;
using System.Windows.Forms;
using Qualevel.Data;
using Qualevel.Common;

namespace Qualevel.Soft
{
    /// <summary>
    /// Notice edit form: addannoun's rows filled from the record, saved through updateannoun.
    /// </summary>
    public class modiannoun : addannoun
    {
        public modiannoun()
        {
            caption = "公告修改";
            this.Name = "modiannoun";
            this.Text = "modiannoun";
        }

        protected override bool LoadRecord()
        {
            // Utils.artid is read here and again in Save rather than kept, so it must not change
            // between loading and saving, or another record would be updated.
            DataTable dt = Dataoper.IdTable(Utils.Module, Utils.artid);
            if (dt.Rows.Count <= 0)
            {
                MessageBox.Show("您需要查看的信息不存在!");
                retClick(this, null);
                return false;
            }
            DataRowView row = dt.DefaultView[0];
            title = row["announ_title"].ToString();
            view = row["announ_view"].ToString();
            types = Utils.Maths(row["announ_type"].ToString());
            userid = Utils.Maths(row["announ_user"].ToString());
            return true;
        }

        protected override bool Allowed()
        {
            return Struser.strperm.announmodi;
        }

        protected override bool Save()
        {
            return DbUpdate.updateannoun(title, view, userid, types, Utils.artid);
        }
    }
}
