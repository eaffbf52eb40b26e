/*
 * Carries one ownership record: four text fields and four integer fields exposed as unchecked
 * read-write properties. Text getters return the trimmed value, so surrounding whitespace never
 * reaches callers, and reading a text property before assigning it throws NullReferenceException
 * because the field starts as null. Integer properties read 0 until set.
 */
using System;

namespace Qualevel.Data
{
    /// <summary>
    /// 权属表结构体
    /// </summary>
    public class StrTate {

        #region 存储字段定义
        int t_filmer;
        int t_secid;
        int t_addate;
        int t_nearby;
        string t_name;
        string t_perip;
        string t_pronat;
        string t_proadm;
        #endregion
        #region 存储字段赋值及取值

        public string name {
            set { t_name = value; }
            get { return t_name.Trim(); }
        }
        public string perip {
            set { t_perip = value; }
            get { return t_perip.Trim(); }
        }
        public string pronat {
            set { t_pronat = value; }
            get { return t_pronat.Trim(); }
        }
        public string proadm
        {
            set { t_proadm = value; }
            get { return t_proadm.Trim(); }
        }
        public int filmer {
            get { return t_filmer; }
            set { t_filmer = value; }
        }
        public int secid {
            get { return t_secid; }
            set { t_secid = value; }
        }
        public int nearby {
            get { return t_nearby; }
            set { t_nearby = value; }
        }
        public int addate {
            get { return t_addate; }
            set { t_addate = value; }
        }
        #endregion
    }
}
