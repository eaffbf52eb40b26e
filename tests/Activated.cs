using System;
using System.Reflection;
using System.Windows.Forms;
using Qualevel.Soft;

namespace Qualevel.Tests
{
    /// <summary>
    /// Puts a database and HKCU\SOFTWARE\Qualevel into the state activation leaves: the tables and
    /// seed rows are made, and the registry values written with Utils.Enlock, by the activation
    /// form's own WebSet, called by reflection. regcode and strkey stay empty, so the licence and
    /// purchase checks still refuse. For a try: mono Qualevel.Tests.exe 127.0.0.1,1433 qualevel
    /// </summary>
    public static class Activated
    {
        public const string Prefix = "q_";

        public static void Seed(string server, string database)
        {
            using (registr reg = new registr())
            {
                foreach (var value in new[] { new[] { "regcode", "" }, new[] { "strkey", "" }, new[] { "dataip", server }, new[] { "dataname", database }, new[] { "username", "sa" }, new[] { "userpass", "sa" }, new[] { "prefix", Prefix } })
                    typeof(registr).GetField(value[0], BindingFlags.NonPublic | BindingFlags.Instance).SetValue(reg, value[1]);
                typeof(registr).GetMethod("WebSet", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(reg, null);
            }
        }

        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: mono Qualevel.Tests.exe SERVER,PORT [DATABASE]");
                return 2;
            }
            Seed(args[0], args.Length > 1 ? args[1] : "qualevel");
            Console.WriteLine("activated state written: log in as admin / admin");
            return 0;
        }
    }
}
