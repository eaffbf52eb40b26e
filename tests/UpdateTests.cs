using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.CSharp;
using Microsoft.Win32;
using Qualevel.Common;
using Update;
using Xunit;

namespace Qualevel.Tests
{
    /// <summary>
    /// Update.exe's upcenter against a local update site, on the database and registry of
    /// the activated state.
    /// </summary>
    [Collection("app")]
    public class UpdateTests
    {

        readonly string soft = Application.StartupPath;

        public UpdateTests(App app)
        {
        }

        [Fact]
        public void UpdateCopiesTheFilesRunsTheSqlAndBumpsTheEdition()
        {
            using (UpdateSite site = new UpdateSite())
            {
                site.Files["Version.txt"] = "2.0.0.0,2.0.0.1";
                site.Files["2.0.0.1/catalog.txt"] = "uptest-a.txt,1sql.txt";
                site.Files["2.0.0.1/uptest-a.txt"] = "新版文件";
                site.Files["2.0.0.1/1sql.txt"] = "if not exists(select * from dbo.sysobjects where name = 'q_uptest' and type='U') CREATE TABLE [dbo].[q_uptest] ([id] [int] IDENTITY (1, 1) NOT NULL PRIMARY KEY,[uptest_name] [nvarchar] (50))[mypage]\r\nInsert Into [q_uptest] ([uptest_name]) values('2.0.0.1')";
                Assert.Equal(new[] { UpdateSite.Ready }, site.Run("2.0.0.0", "uptest-a.txt"));
                Assert.Equal("新版文件", File.ReadAllText(Path.Combine(soft, "uptest-a.txt")));
                Assert.Equal(1L, Convert.ToInt64(WebSteps.Scalar("select count(*) from [q_uptest] where [uptest_name]='2.0.0.1'")));
                Assert.Equal("2.0.0.1", UpdateSite.Edition);
                Assert.Equal(1, site.Restarts);
            }
        }

        /// <summary>Two versions ahead: both are applied, then Qualevel.exe starts once.</summary>
        [Fact]
        public void TwoPendingVersionsAreBothAppliedAndTheProgramStartsOnce()
        {
            using (UpdateSite site = new UpdateSite())
            {
                site.Files["Version.txt"] = "2.0.0.0,2.0.0.1,2.0.0.2";
                site.Files["2.0.0.1/catalog.txt"] = "uptest-d.txt";
                site.Files["2.0.0.1/uptest-d.txt"] = "d1";
                site.Files["2.0.0.2/catalog.txt"] = "uptest-e.txt";
                site.Files["2.0.0.2/uptest-e.txt"] = "e2";
                Assert.Equal(new[] { UpdateSite.Ready }, site.Run("2.0.0.0", "uptest-d.txt", "uptest-e.txt"));
                Assert.Equal("d1", File.ReadAllText(Path.Combine(soft, "uptest-d.txt")));
                Assert.Equal("e2", File.ReadAllText(Path.Combine(soft, "uptest-e.txt")));
                Assert.Equal("2.0.0.2", UpdateSite.Edition);
                Assert.Equal(1, site.Restarts);
            }
        }

        [Fact]
        public void CatalogNamesOutsideTheUpdateFoldersAreNeitherFetchedNorCopied()
        {
            using (UpdateSite site = new UpdateSite())
            {
                site.Files["Version.txt"] = "2.0.0.0,2.0.0.1";
                site.Files["2.0.0.1/catalog.txt"] = @"uptest-b.txt,..\..\uptest-out.txt";
                site.Files["2.0.0.1/uptest-b.txt"] = "b";
                site.Files["uptest-out.txt"] = "out";
                Assert.Equal(new[] { UpdateSite.Ready }, site.Run("2.0.0.0", "uptest-b.txt", "uptest-out.txt", "../../uptest-out.txt"));
                Assert.True(File.Exists(Path.Combine(soft, "uptest-b.txt")));
                Assert.False(File.Exists(Path.Combine(soft, "uptest-out.txt")));
                Assert.False(File.Exists(Path.Combine(soft, "..", "..", "uptest-out.txt")));
                Assert.DoesNotContain(site.Asked, p => p.Contains("uptest-out"));
            }
        }

        /// <summary>
        /// A file the site does not have leaves its version unfinished: nothing is installed and
        /// the edition stays; without Version.txt the run ends the same way.
        /// </summary>
        [Fact]
        public void AFailedDownloadIsNeitherMarkedCompleteNorInstalled()
        {
            using (UpdateSite site = new UpdateSite())
            {
                site.Files["Version.txt"] = "2.0.0.0,2.0.0.1";
                site.Files["2.0.0.1/catalog.txt"] = "uptest-f.txt,uptest-g.txt";
                site.Files["2.0.0.1/uptest-f.txt"] = "f";
                Assert.DoesNotContain(UpdateSite.Ready, site.Run("2.0.0.0", "uptest-f.txt", "uptest-g.txt"));
                Assert.False(File.Exists(Path.Combine(soft, "uptest-f.txt")));
                Assert.DoesNotContain("下载完成", File.ReadAllText(Path.Combine(soft, @"update\2.0.0.1\catalog.txt")));
                Assert.Equal("2.0.0.0", UpdateSite.Edition);
                Assert.Equal(0, site.Restarts);
            }
            using (UpdateSite site = new UpdateSite())
                Assert.DoesNotContain(UpdateSite.Ready, site.Run("2.0.0.0"));
        }

        [Fact]
        public void AtTheLatestEditionNothingIsAskedOrApplied()
        {
            using (UpdateSite site = new UpdateSite())
            {
                site.Files["Version.txt"] = "2.0.0.0,2.0.0.1";
                site.Files["2.0.0.1/catalog.txt"] = "uptest-c.txt";
                site.Files["2.0.0.1/uptest-c.txt"] = "c";
                Assert.Empty(site.Run("2.0.0.1", "uptest-c.txt"));
                Assert.False(File.Exists(Path.Combine(soft, "uptest-c.txt")));
                Assert.Equal(0, site.Restarts);
                Assert.Equal("2.0.0.1", UpdateSite.Edition);
            }
        }
    }

    /// <summary>
    /// A folder served on 127.0.0.1 as upcenter's update site, and one run of upcenter's download
    /// and apply steps against it. Everything the run changes (the edition, SoftPath\update, the
    /// copied files) is put back on Dispose.
    /// </summary>
    sealed class UpdateSite : IDisposable
    {
        public const string Ready = "更新程序已准备好！确定现在更新吗？更新程序需要关闭当前程序！";
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance;
        public readonly Dictionary<string, string> Files = new Dictionary<string, string>();
        /// <summary>Paths the updater asked the site for.</summary>
        public readonly List<string> Asked = new List<string>();
        /// <summary>How often the run started Qualevel.exe again.</summary>
        public int Restarts;
        readonly HttpListener listener = new HttpListener();
        readonly string url;
        readonly string soft = Application.StartupPath;
        readonly string oldEdition = Edition;
        readonly bool hadUpdate;
        string[] added = new string[0];

        public UpdateSite()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            hadUpdate = Directory.Exists(Path.Combine(soft, "update"));
        }

        public static string Edition
        {
            get { return (string)Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Qualevel").GetValue("edition"); }
            set { Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Qualevel", true).SetValue("edition", value); }
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext c;
                try { c = listener.GetContext(); }
                catch (Exception) { return; }
                string path = Uri.UnescapeDataString(c.Request.Url.AbsolutePath).TrimStart('/');
                lock (Asked) Asked.Add(path);
                string text;
                byte[] body = Files.TryGetValue(path, out text) ? System.Text.Encoding.UTF8.GetBytes(text) : new byte[0];
                c.Response.StatusCode = text == null ? 404 : 200;
                c.Response.ContentLength64 = body.Length;
                c.Response.OutputStream.Write(body, 0, body.Length);
                c.Response.Close();
            }
        }

        /// <summary>
        /// Runs upcenter as its Load does (edition from the registry, the update folder), with
        /// TargetSite pointed at this site, on this thread; answers OK to its question and closes
        /// every other message box. Returns the texts shown. Its Process.Start of Qualevel.exe
        /// finds a small program there meanwhile that only writes a marker, and Application.Exit
        /// is cancelled by every open window, so the shared program keeps running. added: files
        /// the run may add to SoftPath, removed on Dispose.
        /// </summary>
        public List<string> Run(string edition, params string[] added)
        {
            this.added = added;
            // upcenter ends every process of that name; refuse rather than end someone else's.
            Assert.DoesNotContain(Process.GetProcesses(), p => { try { return p.ProcessName == "Qualevel"; } catch (InvalidOperationException) { return false; } });
            Edition = edition;
            string exe = Path.Combine(soft, "Qualevel.exe");
            File.Move(exe, exe + ".uptest");
            string marker = Path.Combine(Path.GetTempPath(), "uptest-restart-" + Guid.NewGuid().ToString("N"));
            // Like Qualevel.exe, it needs a library beside it, so it starts only by a path that
            // resolves on this platform.
            CompilerResults built = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters(new[] { Path.Combine(soft, "Qualevel.Common.dll") }, exe) { GenerateExecutable = true },
                "class P { static void Main() { System.IO.File.AppendAllText(@\"" + marker + "\", Qualevel.Common.Utils.isNull(\"\") + \"\\n\"); } }");
            Assert.Empty(built.Errors);
            FormClosingEventHandler stay = (s, e) => e.Cancel = e.CloseReason == CloseReason.ApplicationExitCall;
            Form[] open = Application.OpenForms.Cast<Form>().ToArray();
            foreach (Form f in open)
                f.FormClosing += stay;
            List<string> texts = new List<string>();
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    string text = (string)f.GetType().GetField("msgbox_text", Any).GetValue(f);
                    texts.Add(text);
                    if (text.StartsWith("更新程序已准备好"))
                        Forms.Call(f, "OkClick", null, EventArgs.Empty);
                    else
                        f.Close();
                }
            };
            try
            {
                upcenter up = new upcenter();
                up.GetType().GetField("TargetSite", Any).SetValue(up, url);
                up.GetType().GetField("edition", Any).SetValue(up, Edition);
                Directory.CreateDirectory(soft + @"\update");
                answer.Start();
                Forms.Call(up, "CreaThread");
                Application.DoEvents();
                // The restart runs on its own; the script must have run before the program is put back.
                for (int i = 0; i < (texts.Contains(Ready) ? 200 : 20) && !File.Exists(marker); i++)
                    Thread.Sleep(50);
                // A second start would follow within moments.
                if (File.Exists(marker))
                    Thread.Sleep(2000);
                Restarts = File.Exists(marker) ? File.ReadAllLines(marker).Length : 0;
                File.Delete(marker);
            }
            finally
            {
                answer.Dispose();
                foreach (Form f in open)
                    f.FormClosing -= stay;
                File.Delete(exe);
                File.Move(exe + ".uptest", exe);
            }
            return texts;
        }

        public void Dispose()
        {
            listener.Close();
            Edition = oldEdition;
            foreach (string name in added)
                File.Delete(Path.Combine(soft, name));
            if (!hadUpdate && Directory.Exists(Path.Combine(soft, "update")))
                Directory.Delete(Path.Combine(soft, "update"), true);
        }
    }
}
