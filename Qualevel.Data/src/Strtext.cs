using System;
using System.Data;
using System.Globalization;
using Qualevel.Common;

namespace Qualevel.Data
{
    /// <summary>
    /// 文本转换类
    /// </summary>
    public static class Strtext
    {
        #region 表名与编号
        /// <summary>
        /// 模块对应表名
        /// </summary>
        /// <param name="module">模块编号</param>
        public static string tablename(string module)
        {
            // The same module-to-table map as Dbdown.AllDataTable(Module, seach), without the
            // prefix; the name is both the XML node and the DB table. A module with no table there
            // gives "", for which Xmldata.XmlTable returns an empty table.
            if (module == "0") return "upfile";
            else if (module == "1" || module == "2" || module == "35") return "houser";
            else if (module == "3" || module == "4" || module == "36") return "retail";
            else if (module == "5" || module == "6" || module == "30" || module == "37") return "custom";
            else if (module == "7") return "filmer";
            else if (module == "8") return "sectio";
            else if (module == "9") return "estate";
            else if (module == "10") return "builds";
            else if (module == "11") return "newsli";
            else if (module == "12") return "newart";
            else if (module == "13") return "stores";
            else if (module == "14" || module == "31" || module == "46") return "admins";
            else if (module == "15") return "permis";
            else if (module == "16") return "taskem";
            else if (module == "17") return "turnov";
            else if (module == "18") return "templa";
            else if (module == "19") return "taskre";
            else if (module == "20") return "trends";
            else if (module == "21") return "summar";
            else if (module == "22") return "announ";
            else if (module == "23") return "talent";
            else if (module == "24") return "linker";
            else if (module == "25") return "guests";
            else if (module == "26" || module == "38") return "config";
            else if (module == "27") return "cityes";
            else if (module == "28") return "organi";
            else if (module == "29") return "blackl";
            else if (module == "32") return "favori";
            else if (module == "33") return "positi";
            else if (module == "39") return "commen";
            else if (module == "40") return "follow";
            else if (module == "41") return "progre";
            else if (module == "42") return "modire";
            else if (module == "43") return "relhou";
            else if (module == "44") return "sofang";
            else return "";
        }
        /// <summary>
        /// 当前模块表名
        /// </summary>
        public static string listing
        {
            get { return tablename(Utils.Module.ToString()); }
        }
        /// <summary>
        /// 数据库变更记录最大编号
        /// </summary>
        public static int hisid()
        {
            // Runs on the cache thread without a try around it, so every failure, including an
            // unreachable server, gives 0 instead of throwing; an empty history table gives 0 too.
            try
            {
                DataTable dt = DbHelper.Getsealist("select max([id]) from [" + Utils.prefix + "history]").Tables[0];
                if (dt.Rows.Count > 0) return Utils.Maths(dt.Rows[0][0].ToString());
                return 0;
            }
            catch { return 0; }
        }
        /// <summary>
        /// 新增记录编号
        /// </summary>
        /// <param name="dt">ExecuteInsert返回的记录</param>
        public static int tableid(DataTable dt)
        {
            // ExecuteInsert returns an empty table when the insert failed, which gives 0.
            if (dt.Rows.Count > 0) return Utils.Maths(dt.Rows[0]["id"].ToString());
            return 0;
        }
        /// <summary>
        /// 合同是否可修改
        /// </summary>
        /// <param name="artid">合同ID</param>
        public static bool isupdate(int artid)
        {
            // A contract may still be changed only while it is unapproved (turnov_status 0; 1 is
            // approved, see DbSelect.statusturnov) and it lies within the user's turnovmodi scope:
            // 0 none, 1 own, 2 store, 3 district, 4 city, 5 all. An unknown id gives false.
            DataTable dt = Xmldata.XmlTable("turnov", "[id]=" + artid);
            if (dt.Rows.Count <= 0) return false;
            DataRowView ro = dt.DefaultView[0];
            if (Utils.Maths(ro["turnov_status"].ToString()) != 0) return false;
            int scope = Struser.strperm.turnovmodi;
            if (scope >= 5) return true;
            else if (scope == 4) return Utils.Maths(ro["turnov_city"].ToString()) == Struser.userinfo.city;
            else if (scope == 3) return Utils.Maths(ro["turnov_film"].ToString()) == Struser.userinfo.filmer;
            else if (scope == 2) return Utils.Maths(ro["turnov_stores"].ToString()) == Struser.userinfo.stores;
            else if (scope == 1) return Utils.Maths(ro["turnov_pressuser"].ToString()) == Utils.myid;
            else return false;
        }
        /// <summary>
        /// 片区所属城市
        /// </summary>
        /// <param name="fiid">片区ID</param>
        public static int fitoci(int fiid)
        {
            return Utils.Maths(idvalue("filmer", "film_city", fiid));
        }
        /// <summary>
        /// 楼盘所属路段
        /// </summary>
        /// <param name="esid">楼盘ID</param>
        public static int Estosc(int esid)
        {
            return Utils.Maths(idvalue("estate", "estate_secid", esid));
        }
        /// <summary>
        /// 路段所属片区
        /// </summary>
        /// <param name="scid">路段ID</param>
        public static int Sctofi(int scid)
        {
            return Utils.Maths(idvalue("sectio", "section_filmid", scid));
        }
        /// <summary>
        /// 房源所属栋号
        /// </summary>
        /// <param name="artid">房源ID</param>
        public static int houtobui(int artid)
        {
            return Utils.Maths(idvalue("houser", "house_buid", artid));
        }
        /// <summary>
        /// 客户匹配房源
        /// </summary>
        /// <param name="customId">客户ID</param>
        public static DataTable CusHouse(int customId)
        {
            // houtype 0 looks in houser and 1 in retail; retypes 0 (buy) takes unsold sale
            // listings (type 0) and 1 (rent) unlet rent listings (type 3). City, district and the
            // area, floor, room and price wishes narrow the list only when they are set. Read from
            // the cache, newest first, so two calls give the same rows.
            StrCus mc = Struser.GetCustom(customId);
            if (mc == null) return new DataTable();
            string table = "houser", pre = "house_";
            if (mc.houtype == 1)
            {
                table = "retail"; pre = "retail_";
            }
            string seach = "[" + pre + "type]=" + (mc.retypes == 1 ? 3 : 0);
            if (mc.city > 0) seach += " and [" + pre + "city]=" + mc.city;
            if (mc.film > 0) seach += " and [" + pre + "fiid]=" + mc.film;
            seach += rangestr(pre + "area", mc.area, mc.aread);
            seach += rangestr(pre + "floor", mc.floor, mc.floord);
            if (mc.houtype != 1) seach += rangestr("house_spartroom", mc.unit, mc.unitd);
            if (mc.price > 0) seach += " and [" + pre + "price]<=" + mc.price;
            return Xmldata.XmlTable(table, seach);
        }
        #endregion

        #region 搜索条件
        /// <summary>
        /// 搜索条件
        /// </summary>
        public static string seastr
        {
            get
            {
                // Built from the fields seach.subClick fills for the current Utils.Module, in
                // DataTable.Select syntax. Dataoper puts it after a condition, so it is "" or
                // starts with " and". Text is matched with like and its quotes escaped; numbers,
                // list choices ("不限" means none) and the map bounds count only when set.
                string str = "";
                if (Utils.Module == 1 || Utils.Module == 2)
                {
                    str += likestr(Utils.thisno, "house_thisno");
                    str += likestr(Utils.address, "house_address", "house_pinyin", "house_pinyinabb");
                    str += likestr(Utils.detail, "house_detail");
                    str += likestr(Utils.names, "house_property", "house_contact");
                    str += likestr(Utils.tel, "house_tel");
                    str += rangestr("house_area", Utils.areaa, Utils.areab);
                    if (Utils.Module == 1)
                    {
                        // 单价 is per ㎡ in yuan, 总价 in 万 as house_price of a sale.
                        str += rangestr("house_unitprice", Utils.pricea, Utils.priceb);
                        str += rangestr("house_price", Utils.allpricea, Utils.allpriceb);
                        str += agestr("house_addate");
                    }
                    else str += rangestr("house_price", Utils.pricea, Utils.priceb);
                    str += rangestr("house_floor", Utils.floora, Utils.floorb);
                    str += rangestr("house_spartroom", Utils.unita, Utils.unitb);
                    str += decorstr("house_decor");
                    str += combostr(Utils.proadm, "house_proadm");
                    str += combostr(Utils.differ, "house_differ");
                    str += combostr(Utils.protype, "house_protype");
                    str += combostr(Utils.constru, "house_constru");
                    str += paymestr("house_payme");
                    str += mapids("house_esid");
                }
                else if (Utils.Module == 3 || Utils.Module == 4)
                {
                    str += likestr(Utils.thisno, "retail_thisno");
                    str += likestr(Utils.address, "retail_address", "retail_pinyin", "retail_pinyinabb");
                    str += likestr(Utils.detail, "retail_detail");
                    str += likestr(Utils.names, "retail_property", "retail_contact");
                    str += likestr(Utils.tel, "retail_tel");
                    str += rangestr("retail_area", Utils.areaa, Utils.areab);
                    if (Utils.Module == 3)
                    {
                        str += rangestr("retail_unitprice", Utils.pricea, Utils.priceb);
                        str += rangestr("retail_price", Utils.allpricea, Utils.allpriceb);
                        str += agestr("retail_addate");
                    }
                    else str += rangestr("retail_price", Utils.pricea, Utils.priceb);
                    str += rangestr("retail_floor", Utils.floora, Utils.floorb);
                    str += rangestr("retail_bay", Utils.baya, Utils.bayb);
                    // 年租金 in module 3 and 转让费 in module 4 share the rentmoney boxes.
                    str += rangestr("retail_rentmoney", Utils.rentmoneya, Utils.rentmoneyb);
                    str += decorstr("retail_decor");
                    str += combostr(Utils.commer, "retail_commer");
                    str += combostr(Utils.proadm, "retail_proadm");
                    str += paymestr("retail_payme");
                    str += mapids("retail_esid");
                }
                else if (Utils.Module == 5 || Utils.Module == 6)
                {
                    str += likestr(Utils.thisno, "custom_thisno");
                    str += likestr(Utils.names, "custom_name");
                    str += likestr(Utils.tel, "custom_contact");
                    str += likestr(Utils.address, "custom_address");
                }
                else if (Utils.Module == 8)
                {
                    str += likestr(Utils.names, "section_name");
                }
                else if (Utils.Module == 9)
                {
                    str += likestr(Utils.names, "estate_name", "estate_pyabb", "estate_pingyin");
                    str += likestr(Utils.bus, "estate_bus");
                    str += rangestr("estate_build", Utils.builda, Utils.buildb);
                    str += rangestr("estate_holds", Utils.holdsa, Utils.holdsb);
                    // Row 26 keeps the assessed price in floora/floorb and the tax price in
                    // unita/unitb.
                    str += rangestr("estate_bankass", Utils.floora, Utils.floorb);
                    str += rangestr("estate_Taxguide", Utils.unita, Utils.unitb);
                    str += likestr(Utils.detail, "estate_detail");
                    str += mapstr();
                }
                else if (Utils.Module == 12)
                {
                    str += likestr(Utils.names, "news_title");
                    str += likestr(Utils.detail, "news_view");
                }
                else if (Utils.Module == 14)
                {
                    str += likestr(Utils.names, "myadm_myname", "myadm_username");
                    str += likestr(Utils.tel, "myadm_tel");
                    str += likestr(Utils.detail, "myadm_detail");
                }
                else if (Utils.Module == 17)
                {
                    // Dataoper joins this after its own scope prefix, which is empty or already
                    // ends in " and ", so module 17's clause does not start with "and" and is
                    // never empty: it starts with [id]>0. The search form's rows 19 and 20 fill
                    // one field per box: 客户编号, 房源编号, 房源地址, 客户姓名, 客户电话, 业主姓名,
                    // 业主电话.
                    str = "[id]>0";
                    str += likestr(Utils.thisno, "turnov_customno");
                    str += likestr(Utils.decor, "turnov_houseno");
                    str += likestr(Utils.detail, "turnov_haddress");
                    str += likestr(Utils.proadm, "turnov_cusname");
                    str += likestr(Utils.names, "turnov_custel");
                    str += likestr(Utils.tel, "turnov_ownname");
                    str += likestr(Utils.address, "turnov_owntel");
                }
                else if (Utils.Module == 21)
                {
                    // 姓名 is the author's name, looked up among the admins.
                    if (!Utils.isNull(Utils.names)) str += " and [summar_userid] in (" + idlist("admins", likeexp(Utils.names, "myadm_myname", "myadm_username")) + ")";
                    str += likestr(Utils.detail, "summar_title", "summar_content");
                }
                else if (Utils.Module == 29)
                {
                    str += likestr(Utils.names, "blackl_name");
                    str += likestr(Utils.tel, "blackl_tel", "blackl_tel2");
                    str += likestr(Utils.detail, "blackl_place");
                }
                return str;
            }
        }
        /// <summary>
        /// 模糊匹配条件，任一字段包含即可
        /// </summary>
        private static string likeexp(string text, params string[] cols)
        {
            // Quotes are doubled, and the Select like pattern characters [ ] * % are bracketed so
            // typed text matches literally.
            string val = "";
            foreach (char c in text.Trim().Replace("'", "''"))
            {
                if (c == '[' || c == ']' || c == '*' || c == '%') val += "[" + c + "]";
                else val += c;
            }
            string str = "";
            foreach (string col in cols)
            {
                if (str != "") str += " or ";
                str += "[" + col + "] like '%" + val + "%'";
            }
            return "(" + str + ")";
        }
        private static string likestr(string text, params string[] cols)
        {
            if (Utils.isNull(text)) return "";
            return " and " + likeexp(text, cols);
        }
        /// <summary>
        /// 上下限条件，为0时不限
        /// </summary>
        private static string rangestr(string col, decimal mina, decimal maxb)
        {
            string str = "";
            if (mina > 0) str += " and [" + col + "]>=" + mina.ToString(CultureInfo.InvariantCulture);
            if (maxb > 0) str += " and [" + col + "]<=" + maxb.ToString(CultureInfo.InvariantCulture);
            return str;
        }
        /// <summary>
        /// 下拉选项条件，"不限"时不限
        /// </summary>
        private static string combostr(string text, string col)
        {
            if (Utils.isNull(text) || text == "不限") return "";
            return likestr(text, col);
        }
        private static string decorstr(string col)
        {
            // "装修就行" asks for any decorated listing, that is anything but 毛坯房.
            if (Utils.decor == "装修就行") return " and [" + col + "]<>'毛坯房'";
            return combostr(Utils.decor, col);
        }
        private static string paymestr(string col)
        {
            // The rent lists end in 5 "不限" and the sale lists in 3 "不限"; AddTable resets to 5.
            int limit = (Utils.Module == 2 || Utils.Module == 4) ? 5 : 3;
            if (Utils.payme >= 0 && Utils.payme < limit) return " and [" + col + "]=" + Utils.payme;
            return "";
        }
        private static string agestr(string col)
        {
            // 房龄 in years against the year built.
            if (Utils.addate > 0) return " and [" + col + "]>=" + (DateTime.Now.Year - Utils.addate);
            return "";
        }
        /// <summary>
        /// 地图范围条件，为0的边界不限
        /// </summary>
        private static string mapstr()
        {
            string str = "";
            if (Utils.xmin != 0) str += " and [estate_longi]>=" + Utils.xmin;
            if (Utils.xmax != 0) str += " and [estate_longi]<=" + Utils.xmax;
            if (Utils.ymin != 0) str += " and [estate_lati]>=" + Utils.ymin;
            if (Utils.ymax != 0) str += " and [estate_lati]<=" + Utils.ymax;
            return str;
        }
        private static string mapids(string col)
        {
            // Listings carry no coordinates, so the map bounds pick the estates inside them.
            string map = mapstr();
            if (map == "") return "";
            return " and [" + col + "] in (" + idlist("estate", "[id]>0" + map) + ")";
        }
        private static string idlist(string table, string seach)
        {
            // -1 matches no row when nothing is found.
            string str = "";
            foreach (DataRow dr in Xmldata.XmlTable(table, seach).Rows)
            {
                if (str != "") str += ",";
                str += Utils.Maths(dr["id"].ToString());
            }
            if (str == "") return "-1";
            return str;
        }
        #endregion

        #region 编号转名称
        /// <summary>
        /// 缓存中按ID取字段值，没有时为空
        /// </summary>
        private static string idvalue(string table, string column, int id)
        {
            DataTable dt = Xmldata.XmlTable(table, "[id]=" + id);
            if (dt.Rows.Count > 0) return dt.DefaultView[0][column].ToString();
            return "";
        }
        /// <summary>
        /// 管理员名称
        /// </summary>
        /// <param name="userid">用户ID</param>
        public static string username(string userid)
        {
            return Struser.username(Utils.Maths(userid));
        }
        /// <summary>
        /// 门店名称
        /// </summary>
        public static string storesname(string id)
        {
            return idvalue("stores", "stores_name", Utils.Maths(id));
        }
        /// <summary>
        /// 路段名称
        /// </summary>
        public static string secname(string id)
        {
            return idvalue("sectio", "section_name", Utils.Maths(id));
        }
        /// <summary>
        /// 片区名称
        /// </summary>
        public static string filmname(int id)
        {
            return idvalue("filmer", "film_name", id);
        }
        /// <summary>
        /// 城市名称
        /// </summary>
        public static string cityname(int id)
        {
            return idvalue("cityes", "city_name", id);
        }
        /// <summary>
        /// 楼盘名称
        /// </summary>
        public static string estatestr(int esid)
        {
            return idvalue("estate", "estate_name", esid);
        }
        /// <summary>
        /// 部门名称
        /// </summary>
        public static string organiname(int id)
        {
            // The department name is kept in organi_position.
            return idvalue("organi", "organi_position", id);
        }
        /// <summary>
        /// 职务名称
        /// </summary>
        public static string positiname(int id)
        {
            return idvalue("positi", "position_name", id);
        }
        /// <summary>
        /// 角色名称
        /// </summary>
        public static string permname(int id)
        {
            return idvalue("permis", "permis_name", id);
        }
        /// <summary>
        /// 任务名称
        /// </summary>
        public static string taskemname(int id)
        {
            return idvalue("taskem", "taskem_name", id);
        }
        /// <summary>
        /// 新闻类别名称
        /// </summary>
        public static string newstype(string id)
        {
            return idvalue("newsli", "newsli_name", Utils.Maths(id));
        }
        #endregion

        #region 编号转文字
        /// <summary>
        /// 留言处理状态
        /// </summary>
        /// <param name="hfname">处理人ID</param>
        public static string guestty(string hfname)
        {
            // guest_hfname holds the id of the user who handled the message, 0 until then.
            if (Utils.Maths(hfname) <= 0) return "未回复";
            return "已回复(" + username(hfname) + ")";
        }
        /// <summary>
        /// 链接类型，有图片为图片链接
        /// </summary>
        public static string linkty(string image)
        {
            if (Utils.isNull(image)) return "文字链接";
            return "图片链接";
        }
        /// <summary>
        /// 友情链接网站类型
        /// </summary>
        public static string linktype(int type)
        {
            if (type == 1) return "WAP网站";
            return "WEB网站";
        }
        /// <summary>
        /// 编号生成规则
        /// </summary>
        public static string rulestr(int norules)
        {
            if (norules == 1) return "城市拼音缩写+序号";
            else if (norules == 2) return "门店拼音缩写+序号";
            else if (norules == 3) return "个人拼音缩写+序号";
            else return "公司拼音缩写+序号";
        }
        /// <summary>
        /// 房源排列顺序
        /// </summary>
        public static string orderstr(int order)
        {
            if (order == 1) return "跟进时间";
            else if (order == 2) return "价格";
            else return "录入时间";
        }
        /// <summary>
        /// 建筑程度
        /// </summary>
        public static string estatebeing(int being)
        {
            if (being == 1) return "已交房未办证";
            else if (being == 2) return "修建中";
            else return "交房并下证";
        }
        /// <summary>
        /// 是否在前台显示
        /// </summary>
        public static string estatedis(int dis)
        {
            if (dis == 1) return "前台显示";
            return "不在前台显示";
        }
        /// <summary>
        /// 是否推荐
        /// </summary>
        public static string estaterec(int rec)
        {
            if (rec == 1) return "推荐到分类页";
            else if (rec == 2) return "推荐到首页";
            else return "不推荐";
        }
        /// <summary>
        /// 小区周边
        /// </summary>
        /// <param name="surrou">以、分隔的配套代码</param>
        public static string PeripStr(string surrou)
        {
            // The codes are the check box names of modiestate; any other text is kept as it is.
            string str = "";
            foreach (string code in surrou.Split('、'))
            {
                if (Utils.isNull(code)) continue;
                string name = code;
                if (code == "yh") name = "银行";
                else if (code == "cs") name = "超市";
                else if (code == "xx") name = "学校";
                else if (code == "yy") name = "医院";
                else if (code == "yj") name = "邮局";
                else if (code == "ct") name = "餐厅";
                else if (code == "sm") name = "数码";
                if (str != "") str += "、";
                str += name;
            }
            return str;
        }
        /// <summary>
        /// 房源查找范围
        /// </summary>
        public static string hourange(int range)
        {
            if (range == 1) return "住房出售/出租";
            else if (range == 2) return "商业出售/出租";
            else if (range == 3) return "只查出售房源";
            else if (range == 4) return "只查住房出售";
            else if (range == 5) return "只查商业出售";
            else return "所有房源";
        }
        /// <summary>
        /// 客源查找范围
        /// </summary>
        public static string cusrange(int range)
        {
            if (range == 1) return "求购客源";
            else if (range == 2) return "求租客源";
            else return "所有客源";
        }
        /// <summary>
        /// 处罚方式
        /// </summary>
        public static string punstr(int pun)
        {
            if (pun == 1) return "直接降权";
            else if (pun == 2) return "累次罚款";
            else if (pun == 3) return "累次降权";
            else return "直接罚款";
        }
        /// <summary>
        /// 网络任务
        /// </summary>
        public static string netstr(int netask)
        {
            if (netask == 1) return "发布房源";
            else if (netask == 2) return "刷新房源";
            else return "无";
        }
        /// <summary>
        /// 客户需求类型
        /// </summary>
        public static string customtype(string retypes)
        {
            if (retypes == "1") return "求租";
            return "求购";
        }
        /// <summary>
        /// 客户状态
        /// </summary>
        /// <param name="state">状态0-3</param>
        /// <param name="retypes">0求购1求租</param>
        public static string stname(string state, string retypes)
        {
            string[] names = new string[] { "未购", "停购", "他购", "已购" };
            if (retypes == "1") names = new string[] { "未租", "停租", "他租", "已租" };
            int i = Utils.Maths(state);
            if (i >= 0 && i < names.Length) return names[i];
            return "";
        }
        /// <summary>
        /// 公告类型
        /// </summary>
        public static string anntype(string type)
        {
            if (type == "1") return "重要";
            return "普通";
        }
        /// <summary>
        /// 合同状态
        /// </summary>
        public static string statustr(int status)
        {
            // 0未审核/1审核, as DbSelect.statusturnov describes the column.
            if (status == 1) return "已审核";
            return "未审核";
        }
        /// <summary>
        /// 任务完成状态
        /// </summary>
        public static string completes(string complete)
        {
            if (complete == "1") return "已完成";
            return "未完成";
        }
        /// <summary>
        /// 考勤类型
        /// </summary>
        public static string TrendName(int types)
        {
            // 0 is the clock-in written at login and 5 overtime; 1 to 4 are the sign-off kinds
            // that carry an expected return time.
            if (types == 0) return "上班";
            else if (types == 1) return "外出";
            else if (types == 2) return "请假";
            else if (types == 3) return "出差";
            else if (types == 4) return "下班";
            else if (types == 5) return "加班";
            else return "";
        }
        /// <summary>
        /// 权限范围显示值
        /// </summary>
        public static string[] stext = new string[] { "不允许", "本人", "本门店", "本片区", "本城市", "全部" };
        /// <summary>
        /// 权限范围存储值，与显示值一一对应，值即下标
        /// </summary>
        public static string[] svalue = new string[] { "0", "1", "2", "3", "4", "5" };
        #endregion

        #region 开关
        /// <summary>
        /// 是否选项转数字，"是"为1
        /// </summary>
        public static int BooltoInt(string caption)
        {
            if (caption == "是") return 1;
            return 0;
        }
        /// <summary>
        /// 数字开关，"1"为真
        /// </summary>
        public static bool isTrue(string str)
        {
            return str == "1";
        }
        /// <summary>
        /// 有记录为真
        /// </summary>
        public static bool isbool(int count)
        {
            return count > 0;
        }
        /// <summary>
        /// 客源范围按钮是否显示
        /// </summary>
        /// <param name="level">4城市 3片区 2门店 1个人</param>
        /// <param name="count">可选项数量</param>
        public static bool cusper(int level, int count)
        {
            // The customer scope (strperm.custom: 1 own, 2 store, 3 district, 4 city, 5 all) must
            // be wider than the level the button lists by, the same rule as isper one level up:
            // listing by city needs all (5), by district a city (4), by store a district (3), by
            // person a store (2).
            return Struser.strperm.custom > level && count > 0;
        }
        /// <summary>
        /// 范围按钮是否显示
        /// </summary>
        /// <param name="perm">权限范围值</param>
        /// <param name="level">5城市 4片区 3门店 2个人</param>
        /// <param name="count">可选项数量</param>
        public static bool isper(int perm, int level, int count)
        {
            return perm >= level && count > 0;
        }
        /// <summary>
        /// 还款方式，等额本金为1
        /// </summary>
        public static int ModesTy(string caption)
        {
            if (caption == "等额本金") return 1;
            return 0;
        }
        /// <summary>
        /// 征收方式，差额征收为1
        /// </summary>
        public static int zhengsTy(string caption)
        {
            if (caption == "差额征收") return 1;
            return 0;
        }
        /// <summary>
        /// 计算方式，以贷款总额计算为1
        /// </summary>
        public static int CalcTy(string caption)
        {
            if (caption == "以贷款总额计算") return 1;
            return 0;
        }
        #endregion

        #region 统计与时间
        /// <summary>
        /// 住房出售均价
        /// </summary>
        /// <param name="city">城市ID</param>
        /// <param name="statime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        public static int houseavg(int city, string statime, string endtime)
        {
            // The average price per ㎡ of the sale listings entered in the period; 0 with none.
            DataTable dt = DbSelect.Averagehouse(city, statime, endtime);
            if (dt.Rows.Count <= 0) return 0;
            return Utils.Maths(dt.Compute("avg([house_unitprice])", "").ToString());
        }
        /// <summary>
        /// 商业出售均价
        /// </summary>
        public static int retailavg(int city, string statime, string endtime)
        {
            DataTable dt = DbSelect.Averageretail(city, statime, endtime);
            if (dt.Rows.Count <= 0) return 0;
            return Utils.Maths(dt.Compute("avg([retail_unitprice])", "").ToString());
        }
        /// <summary>
        /// 当天上下班时间
        /// </summary>
        /// <param name="time">考勤时间</param>
        /// <param name="flag">0上班 1下班</param>
        public static string CurWorkTime(string time, int flag)
        {
            // The configured hour and minute on the date of time, built like StrCon.worktime and
            // outtime; the config is read once.
            StrCon mc = Struser.Config;
            string day = Utils.isdate(time) ? DateTime.Parse(time).ToString("yyyy-MM-dd 00:00:00") : time;
            if (flag == 1) return Utils.GetMinTime(Utils.GetHourTime(day, mc.outhour), mc.outminu);
            return Utils.GetMinTime(Utils.GetHourTime(day, mc.workhour), mc.workminu);
        }
        #endregion
    }
}
