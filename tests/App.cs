using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Qualevel.Common;
using Qualevel.Soft;
using Xunit;

namespace Qualevel.Tests
{
    /// <summary>
    /// The program as a user starts it, behind the licence: the SQL Server stand-in on a free
    /// loopback port, the activated state (Activated.Seed), then Qualevel.exe's own main window,
    /// whose Load starts the cache thread and opens login. Tests of the jobs share this one
    /// instance, since the program keeps its state in statics.
    /// </summary>
    public sealed class App : IDisposable
    {
        public static readonly string Out = Path.GetDirectoryName(typeof(App).Assembly.Location);
        public static readonly string Root = Path.GetFullPath(Path.Combine(Out, ".."));
        public readonly string Server;
        public readonly string DataFolder;
        public main Main;
        /// <summary>Names of the windows open once the start has finished.</summary>
        public List<string> Opened;
        Process server;

        public App()
        {
            int port = FreePort();
            DataFolder = Path.Combine(Path.GetTempPath(), "qualevel-sql-" + port);
            server = Process.Start(new ProcessStartInfo("dotnet", "\"" + Path.Combine(Root, "stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll") + "\" " + port + " \"" + DataFolder + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            AppDomain.CurrentDomain.DomainUnload += delegate { Dispose(); };
            string line;
            while ((line = server.StandardOutput.ReadLine()) != null && !line.Contains("listening")) { }
            Server = "127.0.0.1," + port;
            ClearCache();
            Activated.Seed(Server, "qualevel");
            Main = new main();
            Main.Show();
            Pump.Until(() => main.Isthrclose, 120);
            // The tests run the 3-minute sync themselves (main.ThreadTick), so its timer stays still.
            Forms.Field<System.Threading.Timer>(Main, "ThreadTimer").Change(Timeout.Infinite, Timeout.Infinite);
            Opened = Application.OpenForms.Cast<Form>().Select(f => f.Name).ToList();
        }

        /// <summary>
        /// Logs in through the login form that main's Load opened; returns the messages shown.
        /// </summary>
        public List<string> Login(string user, string password)
        {
            login form = Application.OpenForms.OfType<login>().FirstOrDefault() ?? new login();
            if (!form.Visible)
                form.Show();
            Forms.Set(form, "username", user);
            Forms.Set(form, "password", password);
            return Dialogs.Capture(() => Forms.Call(form, "FormaLogin"));
        }

        public void Dispose()
        {
            try { server.Kill(); } catch (InvalidOperationException) { }
            ClearCache();
        }

        /// <summary>
        /// The program's local cache beside the exe belongs to the test database: it goes before
        /// and after the run, so a try with start.sh reads its own.
        /// </summary>
        static void ClearCache()
        {
            foreach (string name in new[] { "data.db", "logdate.db", "UserLog.db", "1.bak" })
                File.Delete(Path.Combine(Out, "Users", "All Users", name));
            foreach (string dir in Directory.GetDirectories(Path.Combine(Out, "Users")))
                if (Path.GetFileName(dir) != "All Users")
                    Directory.Delete(dir, true);
        }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<App> { }

    /// <summary>Runs the UI thread's messages while waiting.</summary>
    public static class Pump
    {
        public static void Until(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Application.DoEvents();
        }
    }

    /// <summary>
    /// Closes every message box the program shows while an action runs and hands back their texts.
    /// </summary>
    public static class Dialogs
    {
        static readonly Type BoxType = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");

        public static List<string> Capture(Action action)
        {
            List<string> texts = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.GetType() == BoxType)
                    {
                        texts.Add((string)BoxType.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.Close();
                    }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }
    }

    /// <summary>Reaches a form's controls and handlers as a user's typing and clicks would.</summary>
    public static class Forms
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        public static T Field<T>(object form, string name)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null)
                    return (T)f.GetValue(form);
            }
            throw new MissingFieldException(form.GetType().Name, name);
        }

        /// <summary>Types text into the control of that name (a field or a child control).</summary>
        public static void Set(Control form, string name, string text)
        {
            Control c = Find(form, name);
            c.Text = text;
        }

        public static Control Find(Control form, string name)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null && typeof(Control).IsAssignableFrom(f.FieldType))
                    return (Control)f.GetValue(form);
            }
            Control[] found = form.Controls.Find(name, true);
            if (found.Length == 0)
                throw new ArgumentException("no control " + name + " in " + form.Name);
            return found[found.Length - 1];
        }

        public static object Call(object form, string method, params object[] args)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(Any).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                if (m != null)
                    return m.Invoke(form, args);
            }
            throw new MissingMethodException(form.GetType().Name, method);
        }

        /// <summary>Clicks a handler the way its control would: sender and empty mouse args.</summary>
        public static void Click(object form, string handler, object sender = null)
        {
            Call(form, handler, sender, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }
    }
}
