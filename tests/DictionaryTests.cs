using System.Linq;
using System.Data;
using Qualevel.Common;
using Qualevel.Data;
using Qualevel.Soft;
using Xunit;

namespace Qualevel.Tests
{
    /// <summary>The dictionary (districts, road sections, estates) and the organisation (roles, staff).</summary>
    [Collection("app")]
    public class DictionaryTests
    {
        readonly App app;

        public DictionaryTests(App app)
        {
            this.app = app;
        }

        /// <summary>
        /// 片区管理: a district saved through 录入 in a picked city shows in the list; 修改 renames
        /// it in the cache and the database.
        /// </summary>
        [Fact]
        public void DistrictIsAddedThenModified()
        {
            using (WorkUi.Grant(app, "filmer", 1, "filmermodi", 1))
            {
                WorkUi.Module(app, "片区管理");
                addfilmer add = WorkUi.Open<addfilmer>(app);
                Forms.Set(add, "name", "东湖片区");
                WorkUi.Pick(add, "citys", "2");
                Assert.Equal(new[] { "恭喜！保存片区成功！" }, WorkUi.Save(add));
                int id = WorkUi.Id("filmer", "[film_name]='东湖片区'");
                Assert.True(id > 0);
                Assert.Equal("2", Xmldata.XmlTable("filmer", "[id]=" + id).Rows[0]["film_city"].ToString());
                Assert.Contains("东湖片区", WorkUi.ListTexts(app));

                modifilmer modi = WorkUi.Open<modifilmer>(app, id);
                Assert.Equal("东湖片区", Forms.Find(modi, "name").Text);
                Forms.Set(modi, "name", "西湖片区");
                Assert.Equal(new[] { "恭喜！保存片区成功！" }, WorkUi.Save(modi));
                Assert.Equal("西湖片区", Strtext.filmname(id));
                Assert.Equal("西湖片区", WorkUi.Sql("select [film_name] from [q_filmer] where [id]=" + id));
            }
        }

        /// <summary>
        /// 路段管理 then 小区管理: a road section in the user's district, then an estate on it
        /// through addestate, saved with the pinyin initials of its name. A store picked before
        /// the district changed is not saved with the new district; Enter in the form is answered
        /// by its 保存 button.
        /// </summary>
        [Fact]
        public void EstateIsAddedOnANewRoadSection()
        {
            using (WorkUi.Grant(app, "estate", 1, "estateadd", 1))
            {
                WorkUi.Module(app, "路段管理");
                addsectio sectio = WorkUi.Open<addsectio>(app);
                Forms.Set(sectio, "name", "人民路");
                Forms.Set(sectio, "address", "人民路1号");
                Forms.Set(sectio, "sort", "7");
                Assert.True((bool)Forms.Call(sectio, "ProcessDialogKey", System.Windows.Forms.Keys.Enter));
                Assert.True(DbInsert.Insertfilmer("路段片区", Struser.userinfo.city));
                WorkUi.Pick(sectio, "filmids", "1");
                WorkUi.Pick(sectio, "storess", "1");
                WorkUi.Pick(sectio, "filmids", WorkUi.Id("filmer", "[film_name]='路段片区'").ToString());
                Assert.Equal(new[] { "所以字段都不能为空、路段排序必须唯一，或者你没有权限添加此模块内容！" }, WorkUi.Save(sectio));
                WorkUi.Pick(sectio, "filmids", "1");
                WorkUi.Pick(sectio, "storess", "1");
                Assert.Equal(new[] { "恭喜！保存路段成功！" }, WorkUi.Save(sectio));
                int secid = WorkUi.Id("sectio", "[section_name]='人民路'");
                Assert.True(secid > 0);

                WorkUi.Module(app, "小区管理");
                addestate estate = WorkUi.Open<addestate>(app);
                Forms.Set(estate, "name", "阳光小区");
                Forms.Set(estate, "address", "人民路8号");
                WorkUi.Pick(estate, "diss", "1");
                WorkUi.Pick(estate, "filmers", "1");
                WorkUi.Pick(estate, "storess", "1");
                WorkUi.Pick(estate, "secids", secid.ToString());
                Assert.Equal(new[] { "恭喜！保存楼盘成功！" }, WorkUi.Save(estate));

                DataRow row = Xmldata.XmlTable("estate", "[estate_name]='阳光小区'").Rows[0];
                Assert.Equal(secid.ToString(), row["estate_secid"].ToString());
                Assert.Equal("2", row["estate_city"].ToString());
                Assert.Equal(CHS2PinYin.GetPYabb("阳光小区"), row["estate_pyabb"].ToString());
                Assert.Equal("人民路8号", WorkUi.Sql("select [estate_address] from [q_estate] where [id]=" + row["id"]));
            }
        }

        /// <summary>
        /// 权限设置 then 员工管理: a role with the notice switch on, then a member of staff given
        /// that role and a store; the account keeps the MD5 of the password, and the role's flag
        /// is what Struser reads for the account as login does.
        /// </summary>
        [Fact]
        public void StaffIsSavedWithRoleStoreAndHashedPassword()
        {
            using (WorkUi.Grant(app, "admins", 5))
            {
                WorkUi.Module(app, "权限设置");
                addpermis role = WorkUi.Open<addpermis>(app);
                Forms.Set(role, "name", "公告员");
                Forms.Set(role, "level", "3");
                foreach (string right in new[] { "announ", "houlic" })
                    foreach (System.Windows.Forms.RadioButton r in role.Controls.Find(right, true).OfType<System.Windows.Forms.RadioButton>())
                        r.Checked = r.Text == "是";
                Assert.Equal(new[] { "恭喜！保存权限成功！" }, WorkUi.Save(role));
                int roleid = WorkUi.Id("permis", "[permis_name]='公告员'");
                Assert.True(roleid > 0);

                WorkUi.Module(app, "员工管理");
                addadmins staff = WorkUi.Open<addadmins>(app);
                Forms.Set(staff, "username", "clerk7");
                Forms.Set(staff, "password", "pw-7");
                Forms.Set(staff, "myname", "王店员");
                WorkUi.Pick(staff, "permiss", roleid.ToString());
                WorkUi.Pick(staff, "citys", "2");
                WorkUi.Pick(staff, "filmers", "1");
                WorkUi.Pick(staff, "storess", "1");
                Assert.Equal(new[] { "恭喜！保存员工成功！" }, WorkUi.Save(staff));

                int id = WorkUi.Id("admins", "[myadm_username]='clerk7'");
                Assert.Equal(Utils.MD5("pw-7"), WorkUi.Sql("select [myadm_password] from [q_admins] where [id]=" + id));
                Assert.Equal(roleid.ToString(), WorkUi.Sql("select [myadm_permis] from [q_admins] where [id]=" + id));
                UserInfo user = Struser.GetUserInfo(id);
                Assert.Equal(1, user.stores);
                Assert.Equal(3, user.state);
                StrPerm perm = Struser.GetStrPerm(user.permis);
                Assert.True(perm.announ);
                Assert.True(perm.houlic);
                Assert.False(perm.announmodi);
            }
        }
    }
}
