/*
 * Reads one department record into addorgani's position, duties and level fields, lets the user
 * save only with the organimodi permission, and writes the fields back through
 * DbUpdate.updateorgani under the same id. Utils.Module and Utils.artid must both be set before
 * the form loads, because the lookup and the save use them.
 */
namespace Qualevel.Soft
{
    using Qualevel.Common;
    using Qualevel.Data;
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// Edit form for one department: addorgani's rows filled from the record, saved through
    /// updateorgani.
    /// </summary>
    public class modiorgani : addorgani
    {
        public modiorgani()
        {
            this.caption = "组织部门修改";
            this.refused = "部门名称不能为空，或者你没有权限修改此模块内容！";
            base.Name = "modiorgani";
            this.Text = "modiorgani";
        }

        protected override bool LoadRecord()
        {
            // When no row matches, the user is told, the form leaves through retClick, and the
            // method returns false.
            DataTable dt = Dataoper.IdTable(Utils.Module, Utils.artid);
            if (dt.Rows.Count <= 0)
            {
                MessageBox.Show("您需要查看的信息不存在!");
                this.retClick(this, null);
                return false;
            }
            this.position = dt.DefaultView[0]["organi_position"].ToString();
            this.duties = dt.DefaultView[0]["organi_duties"].ToString();
            this.level = Utils.Maths(dt.DefaultView[0]["organi_level"].ToString());
            return true;
        }

        protected override bool Allowed()
        {
            return Struser.strperm.organimodi;
        }

        protected override bool Save()
        {
            // Utils.artid is passed as the last argument, so the update goes to the record that
            // LoadRecord read.
            return DbUpdate.updateorgani(this.position, this.duties, this.level, Utils.artid);
        }

        /// <summary>
        /// The parent list leaves out this department itself.
        /// </summary>
        protected override DataTable Parents()
        {
            return Xmldata.XmlTable("organi", "[id]<>" + Utils.artid);
        }
    }
}
