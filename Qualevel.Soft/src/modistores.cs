/*
 * Reads one store record into addstores' fields, lets the user save only with the storesmodi
 * permission, and writes every field back through DbUpdate.updatestores under the same
 * Utils.artid. The lookup uses Utils.Module and Utils.artid, so both must be set before the form
 * loads.
 */
using System.Data;
using System.Windows.Forms;
using Qualevel.Data;
using Qualevel.Common;

namespace Qualevel.Soft
{
    /// <summary>
    /// Store edit screen: addstores' rows filled from the record, saved through updatestores.
    /// The picture name and the city are written back as loaded.
    /// </summary>
    public class modistores : addstores
    {
        public modistores()
        {
            caption = "门店修改";
            this.Name = "modistores";
            this.Text = "modistores";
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
            // Only the first row of the default view is read, so any further matching rows are
            // ignored.
            DataRowView row = dt.DefaultView[0];
            name = row["stores_name"].ToString();
            address = row["stores_address"].ToString();
            images = row["stores_images"].ToString();
            tel = row["stores_tel"].ToString();
            detail = row["stores_detail"].ToString();
            // The district and the city are stored as text and go through Utils.Maths before being
            // assigned.
            filmer = Utils.Maths(row["stores_filmer"].ToString());
            city = Utils.Maths(row["stores_city"].ToString());
            return true;
        }

        protected override bool Allowed()
        {
            return Struser.strperm.storesmodi;
        }

        protected override bool Save()
        {
            // The argument order is name, address, tel, images, which is not the order LoadRecord
            // reads them in.
            return DbUpdate.updatestores(name, address, tel, images, detail, filmer, city, Utils.artid);
        }
    }
}
