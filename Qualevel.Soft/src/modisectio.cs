using System;
using System.Data;
using System.Windows.Forms;
using Qualevel.Data;
using Qualevel.Common;

namespace Qualevel.Soft
{
    /// <summary>
    /// Road-section edit screen, addsectio's rows filled from the record and saved through
    /// updatesectio. City and creator stay as stored.
    /// </summary>
    public class modisectio : addsectio
    {
        int userid;
        public modisectio()
        {
            caption = "路段修改";
            refused = "所有字段都不能为空，或者你没有权限修改此模块内容！";
            recid = Utils.artid;
            this.Name = "modisectio";
            this.Text = "modisectio";
        }

        protected override bool LoadRecord()
        {
            DataTable dt = Dataoper.IdTable(Utils.Module, recid);
            if (dt.Rows.Count <= 0)
            {
                MessageBox.Show("您需要查看的信息不存在!");
                retClick(this, null);
                return false;
            }
            DataRowView row = dt.DefaultView[0];
            name = row["section_name"].ToString();
            address = row["section_address"].ToString();
            sort = Utils.Maths(row["section_sort"].ToString());
            stores = Utils.Maths(row["section_stores"].ToString());
            filmid = Utils.Maths(row["section_filmid"].ToString());
            city = Utils.Maths(row["section_city"].ToString());
            userid = Utils.Maths(row["section_userid"].ToString());
            return true;
        }

        protected override bool Allowed()
        {
            return Struser.strperm.estatemodi;
        }

        protected override bool Save()
        {
            return DbUpdate.updatesectio(name, address, sort, stores, filmid, city, userid, recid);
        }
    }
}
