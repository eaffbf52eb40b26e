using System.Linq;
using System.Windows.Forms;
using Qualevel.Common;
using Qualevel.Data;
using Qualevel.Soft;
using Xunit;

namespace Qualevel.Tests
{
    /// <summary>Jobs 1-3: start behind the licence, the data cache, login and clock-in.</summary>
    [Collection("app")]
    public class StartTests
    {
        readonly App app;

        public StartTests(App app)
        {
            this.app = app;
        }

        [Fact]
        public void ActivatedStartFillsTheCacheAndOpensLogin()
        {
            Assert.Contains("login", app.Opened);
            Assert.Equal(1, Xmldata.XmlNumber("admins", "[myadm_username]='admin'"));
            Assert.Equal(2, Xmldata.XmlNumber("cityes", ""));
            Assert.Equal(16, Xmldata.XmlNumber("relhou", ""));
            Assert.Equal(6, Xmldata.XmlNumber("sofang", ""));
        }

        [Fact]
        public void AdminLogsInAndClocksIn()
        {
            Assert.Empty(app.Login("admin", "admin"));
            Assert.Equal(1, Utils.myid);
            Assert.Equal(1, Xmldata.XmlNumber("trends", "[trends_userid]=1 and [trends_types]=0"));
        }
    }
}
