using System.Data;
using System.Windows.Forms;
using Qualevel.Data;
using Qualevel.Common;

namespace Qualevel.Soft
{
    /// <summary>
    /// Edit form for one sales district (片区): addfilmer's rows filled from the record, saved
    /// through updatefilmer.
    /// </summary>
    public class modifilmer : addfilmer
    {
        public modifilmer()
        {
            caption = "片区修改";
            refused = "所有字段都不能为空，或者你没有权限修改此模块内容！";
            this.Name = "modifilmer";
            this.Text = "modifilmer";
        }

        protected override bool LoadRecord()
        {
            DataTable dt = Dataoper.IdTable(Utils.Module, Utils.artid);
            if (dt.Rows.Count <= 0)
            {
                MessageBox.Show("您需要查看的信息不存在!");
                retClick(this, null);
                return false;
            }
            name = dt.DefaultView[0]["film_name"].ToString();
            city = Utils.Maths(dt.DefaultView[0]["film_city"].ToString());
            return true;
        }

        protected override bool Allowed()
        {
            return Struser.strperm.filmermodi;
        }

        protected override bool Save()
        {
            return DbUpdate.updatefilmer(name, city, Utils.artid);
        }

        /// <summary>
        /// The same name in the same city, without this record.
        /// </summary>
        protected override string Duplicate()
        {
            return "[film_name]='" + name.Replace("'", "''") + "' and [film_city]=" + city + " and [id]<>" + Utils.artid;
        }
    }
}
