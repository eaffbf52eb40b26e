/*
 * Turns a numeric module code, passed as a string, into a query over one database table and
 * returns the first result table from DbHelper.Getsealist. The two-argument overload holds the
 * code-to-table map: it builds "select * from [" + Utils.prefix + name + "]" and appends the
 * caller's seach text unchanged. The one-argument overload stops a fixed set of codes by returning
 * an empty DataTable, and for any other code it calls the two-argument overload with an empty
 * suffix. Several codes share a table. Codes with no mapping yield an empty DataTable with no
 * columns rather than an error.
 */
using System.Data;
using Qualevel.Common;

namespace Qualevel.Data
{
    /// <summary>
    /// 输出备份数据类
    /// </summary>
    public class Dbdown
    {
        /// <summary>
        /// 备份DataSet数据
        /// </summary>
        /// <returns></returns>
        public static DataTable AllDataTable(string Module)
        {
            // Each of these nine codes is also mapped to a table in the overload below (2 and 35
            // to houser, 31 to admins, 38 to config and so on). So this call returns nothing for
            // them, while the two-argument call with an empty suffix would read the whole table.
            if (Module == "2" || Module == "35" || Module == "4" || Module == "36" || Module == "6" || Module == "30" || Module == "37" || Module == "31" || Module == "38")
            {
                return new DataTable();
            }
            else
            {
                // An empty suffix selects every row; for example code 0 runs "select * from
                // [<prefix>upfile]".
                return AllDataTable(Module, ""); ;
            }
        }
        /// <summary>
        /// 取得文档字段信息
        /// </summary>
        /// <returns></returns>
        public static DataTable AllDataTable(string Module, string seach)
        {
            // Codes are matched by exact string equality down this chain, so "01" or " 1" matches
            // nothing and reaches the final else. A null Module also matches nothing, since
            // comparing null with a literal is just false.
            if (Module == "0")
            {
                // seach is placed right after the closing bracket with no separator, so it must
                // start with a space: " where id=3" gives "select * from [<prefix>upfile] where
                // id=3", and an empty string reads the full table.
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "upfile]" + seach).Tables[0];
            }
            else if (Module == "1" || Module == "2" || Module == "35")
            {
                // Codes 1, 2 and 35 all read the same table; through the one-argument overload
                // only 1 gets here, because 2 and 35 are stopped there.
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "houser]" + seach).Tables[0];
            }
            else if (Module == "3" || Module == "4" || Module == "36")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "retail]" + seach).Tables[0];
            }
            else if (Module == "5" || Module == "6" || Module == "30" || Module == "37")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom]" + seach).Tables[0];
            }
            else if (Module == "7")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "filmer]" + seach).Tables[0];
            }
            else if (Module == "8")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "sectio]" + seach).Tables[0];
            }
            else if (Module == "9")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "estate]" + seach).Tables[0];
            }
            else if (Module == "10")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "builds]" + seach).Tables[0];
            }
            else if (Module == "11")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "newsli]" + seach).Tables[0];
            }
            else if (Module == "12")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "newart]" + seach).Tables[0];
            }
            else if (Module == "13")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "stores]" + seach).Tables[0];
            }
            else if (Module == "14" || Module == "31" || Module == "46")
            {
                // 14, 31 and 46 share this table; 31 is stopped by the one-argument overload, 46
                // is not.
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "admins]" + seach).Tables[0];
            }
            else if (Module == "15")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "permis]" + seach).Tables[0];
            }
            else if (Module == "16")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "taskem]" + seach).Tables[0];
            }
            else if (Module == "17")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "turnov]" + seach).Tables[0];
            }
            else if (Module == "18")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "templa]" + seach).Tables[0];
            }
            else if (Module == "19")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "taskre]" + seach).Tables[0];
            }
            else if (Module == "20")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "trends]" + seach).Tables[0];
            }
            else if (Module == "21")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "summar]" + seach).Tables[0];
            }
            else if (Module == "22")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "announ]" + seach).Tables[0];
            }
            else if (Module == "23")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "talent]" + seach).Tables[0];
            }
            else if (Module == "24")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "linker]" + seach).Tables[0];
            }
            else if (Module == "25")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "guests]" + seach).Tables[0];
            }
            else if (Module == "26" || Module == "38")
            {
                // 26 and 38 share this table; 38 is stopped by the one-argument overload.
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "config]" + seach).Tables[0];
            }
            else if (Module == "27")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "cityes]" + seach).Tables[0];
            }
            else if (Module == "28")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "organi]" + seach).Tables[0];
            }
            else if (Module == "29")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "blackl]" + seach).Tables[0];
            }
            else if (Module == "32")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "favori]" + seach).Tables[0];
            }
            else if (Module == "33")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "positi]" + seach).Tables[0];
            }
            else if (Module == "39")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "commen]" + seach).Tables[0];
            }
            else if (Module == "40")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "follow]" + seach).Tables[0];
            }
            else if (Module == "41")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "progre]" + seach).Tables[0];
            }
            else if (Module == "42")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "modire]" + seach).Tables[0];
            }
            else if (Module == "43")
            {
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "relhou]" + seach).Tables[0];
            }
            else if (Module == "44")
            {
                // Last mapped code. Gaps in the numbering such as 34 and 45, and anything above
                // 46, fall to the final else and give an empty DataTable.
                return DbHelper.Getsealist("select * from [" + Utils.prefix + "sofang]" + seach).Tables[0];
            }
            else { return new DataTable(); }
        }
    }
}
