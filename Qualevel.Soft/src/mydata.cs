using Qualevel.Data;
using Qualevel.Common;

namespace Qualevel.Soft
{
    /// <summary>
    /// 资料修改 (module 31): the signed-in user's own account, password included. The rows an
    /// administrator sets are not shown, so department, post, permission, task, city, district,
    /// store and state are saved back as loaded. Saving needs the 修改自己的基本信息 flag.
    /// </summary>
    public class mydata : modiadmins
    {
        public mydata()
        {
            caption = "资料修改";
            recid = Utils.myid;
            rows = new int[] { 1, 2, 5, 6 };
            ispage = true;
            this.Name = "mydata";
            this.Text = "mydata";
        }

        protected override bool Allowed()
        {
            return Struser.strperm.password;
        }
    }
}
