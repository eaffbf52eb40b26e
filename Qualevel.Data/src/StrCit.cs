/*
 * Holds one city record as a plain data carrier with three text fields and three integer fields,
 * all behind unchecked read-write properties. Text getters trim on read, so padded stored values
 * come back without surrounding whitespace, and reading a text property before it is assigned
 * throws NullReferenceException.
 */
using System;

namespace Qualevel.Data
{
    /// <summary>
    /// 城市表结构体
    /// </summary>
    public class StrCit {

        #region 存储字段定义
        string c_name;
        string c_provinces;
        string c_namepy;
        int c_list;
        int c_lng;
        int c_lat;
        #endregion
        #region 存储字段赋值及取值
        public string name {
            set { c_name = value; }
            get { return c_name.Trim(); }
        }
        public string provinces {
            set { c_provinces = value; }
            get { return c_provinces.Trim(); }
        }
        public string namepy {
            set { c_namepy = value; }
            get { return c_namepy.Trim(); }
        }
        public int list {
            set { c_list = value; }
            get { return c_list; }
        }
        public int lng
        {
            set { c_lng = value; }
            get { return c_lng; }
        }
        public int lat
        {
            set { c_lat = value; }
            get { return c_lat; }
        }
        #endregion
    }
}
