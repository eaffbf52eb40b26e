/*
 * Carries one listing record as five integer fields behind read-write properties with no checks,
 * so any int is accepted and an unset field reads as 0. It holds no text, so unlike the city and
 * ownership records no getter here can fail on an unassigned value.
 */
namespace Qualevel.Data
{
    /// <summary>
    /// 房源表结构体
    /// </summary>
    public class StrHou {

        #region 存储字段定义
        int h_type;
        int h_fiid;
        int h_stores;
        int h_city;
        int h_userid;
        #endregion
        #region 存储字段赋值及取值
        public int type {
            get { return h_type; }
            set { h_type = value; }
        }
        public int fiid {
            get { return h_fiid; }
            set { h_fiid = value; }
        }
        public int stores {
            get { return h_stores; }
            set { h_stores = value; }
        }
        public int city {
            get { return h_city; }
            set { h_city = value; }
        }
        public int userid {
            get { return h_userid; }
            set { h_userid = value; }
        }
        #endregion
    }
}
