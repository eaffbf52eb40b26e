/*
 * Reads single records out of named tables through Xmldata.XmlTable and copies their columns into
 * typed holder objects: site configuration, an admin user, a permission set, a customer, a house
 * or retail listing, a city, an estate and a building. Each getter builds a filter string of the
 * form "[id]=N", takes the first row of the result's DefaultView, and converts each column with
 * Utils.Maths, Strtext.isTrue, Utils.strtodec or plain ToString. Nothing is cached: the Config,
 * userinfo, strperm and City properties and orders run a fresh lookup on every read. strperm and
 * City are chained off userinfo, which is keyed by Utils.myid, so they expect the current user's
 * admins row to exist. Most getters return null when no row matches, while username returns an
 * empty string instead.
 */
using System;
using System.Data;
using Qualevel.Common;

namespace Qualevel.Data
{
    /// <summary>
    /// 用户类
    /// </summary>
    public class Struser
    {
        /// <summary>
        /// 系统用户名
        /// </summary>
        /// <param name="userid">用户ID</param>
        public static string username(int userid)
        {
            // The empty-string pieces add nothing, so userid 7 produces the filter "[id]=7". Only
            // the first row of the view is read; any further rows matching the same id are
            // ignored.
            DataTable adm = Xmldata.XmlTable("admins", "" + "[id]=" + userid + "");
            if (adm.Rows.Count > 0)
            {
                DataRowView ro = adm.DefaultView[0];
                // The myadm_myname column wins whenever Utils.isNull does not flag its text.
                // Otherwise the login name in myadm_username is returned, so callers get some
                // label for any existing user.
                if (!Utils.isNull(ro["myadm_myname"].ToString())) return ro["myadm_myname"].ToString();
                else return ro["myadm_username"].ToString();
            }
            else return "";
        }
        /// <summary>
        /// 签到状态
        /// </summary>
        /// <param name="sta">用户状态</param>
        public static string userstate(string sta)
        {
            // The status arrives as a string and is matched exactly. "3" gives normal, "2" gives
            // left, "1" gives locked. Any other value, including "0", an empty string or null,
            // falls through to the on-leave label, so the method never returns null.
            if (sta == "3")
                return "正常";
            if (sta == "2")
                return "已离开";
            if (sta == "1")
                return "锁定";
            return "请假中";
        }
        /// <summary>
        /// 系统参数
        /// </summary>
        public static StrCon Config
        {
            // Each read calls GetConfig and queries the config table again. Code such as orders
            // that reads Config several times in a row therefore runs several lookups. Each read
            // also returns a separate StrCon object, so changes made to one copy are not seen
            // through the next read.
            get { return GetConfig(); }
        }
        /// <summary>
        /// 系统参数
        /// </summary>
        public static StrCon GetConfig()//系统参数
        {
            // The StrCon is created before the lookup but is only returned when a config row
            // exists. With an empty table the method returns null, so members read straight off
            // Config need a config row to be present.
            StrCon mc = new StrCon();
            DataTable adm = Xmldata.XmlTable("config");
            if (adm.Rows.Count > 0)
            {
                DataRowView ro = adm.DefaultView[0];
                mc.name = ro["site_name"].ToString();
                mc.shorts = ro["site_shorts"].ToString();
                mc.forma = ro["site_forma"].ToString();
                mc.tel = ro["site_tel"].ToString();
                mc.fax = ro["site_fax"].ToString();
                mc.domain = ro["site_domain"].ToString();
                mc.keyword = ro["site_keyword"].ToString();
                mc.descript = ro["site_descript"].ToString();
                mc.beian = ro["site_beian"].ToString();
                mc.upfile = ro["site_upfile"].ToString(); ;
                mc.sms = ro["site_sms"].ToString();
                mc.allow = ro["site_allow"].ToString();
                mc.about = ro["site_about"].ToString();
                mc.FTPServer = ro["site_FTPServer"].ToString();
                mc.FTPUser = ro["site_FTPUser"].ToString();
                // This is the only column passed through Utils.Decrypt; the other text settings
                // are copied exactly as the ToString of the stored value.
                mc.FTPPass = Utils.Decrypt(ro["site_FTPPass"].ToString());
                mc.Folder = ro["site_Folder"].ToString();
                mc.userset = ro["site_userset"].ToString();
                // From here on the columns are grouped by how they are converted. Counts, sizes
                // and codes such as norules, imgwidth and order go through Utils.Maths. The
                // repeat* flags, priva and cktel go through Strtext.isTrue. The four interest
                // columns go through Utils.strtodec. Changing a StrCon field's type means changing
                // the converter used here as well.
                mc.norules = Utils.Maths(ro["site_norules"].ToString());
                mc.imgwidth = Utils.Maths(ro["site_imgwidth"].ToString());
                mc.filesize = Utils.Maths(ro["site_filesize"].ToString());
                mc.visit = Utils.Maths(ro["site_visit"].ToString());
                // The value stored in mc.order is the code that the orders property switches on:
                // 1, 2 and 3 pick a sort column, and anything else sorts by id.
                mc.order = Utils.Maths(ro["site_order"].ToString());
                mc.reprange = Utils.Maths(ro["site_reprange"].ToString());
                mc.privanum = Utils.Maths(ro["site_privanum"].ToString());
                mc.schangea = Utils.Maths(ro["site_schangea"].ToString());
                mc.schangeb = Utils.Maths(ro["site_schangeb"].ToString());
                mc.rchangea = Utils.Maths(ro["site_rchangea"].ToString());
                mc.rchangeb = Utils.Maths(ro["site_rchangeb"].ToString());
                mc.outime = Utils.Maths(ro["site_outime"].ToString());
                mc.repeata = Strtext.isTrue(ro["site_repeata"].ToString());
                mc.repeatb = Strtext.isTrue(ro["site_repeatb"].ToString());
                mc.repeatc = Strtext.isTrue(ro["site_repeatc"].ToString());
                mc.repeatd = Strtext.isTrue(ro["site_repeatd"].ToString());
                mc.repeate = Strtext.isTrue(ro["site_repeate"].ToString());
                mc.repeatf = Strtext.isTrue(ro["site_repeatf"].ToString());
                mc.priva = Strtext.isTrue(ro["site_priva"].ToString());
                mc.cktel = Strtext.isTrue(ro["site_cktel"].ToString());
                mc.hscored = Utils.Maths(ro["site_hscored"].ToString());
                mc.hrcored = Utils.Maths(ro["site_hrcored"].ToString());
                mc.rscored = Utils.Maths(ro["site_rscored"].ToString());
                mc.rrcored = Utils.Maths(ro["site_rrcored"].ToString());
                mc.id = Utils.Maths(ro["id"].ToString());
                mc.interestw = Utils.strtodec(ro["site_interestw"].ToString());
                mc.interests = Utils.strtodec(ro["site_interests"].ToString());
                mc.gjjinterw = Utils.strtodec(ro["site_gjjinterw"].ToString());
                mc.gjjinters = Utils.strtodec(ro["site_gjjinters"].ToString());
                // Builds the start time from midnight of the current day, formatted as "yyyy-MM-dd
                // 00:00:00". That value goes through Utils.GetHourTime with site_workhour and then
                // through Utils.GetMinTime with site_workminu. Because DateTime.Now is read here
                // and Config is rebuilt on every access, worktime always refers to the day on
                // which it was read.
                mc.worktime = Utils.GetMinTime(Utils.GetHourTime(DateTime.Now.ToString("yyyy-MM-dd 00:00:00"), Utils.Maths(ro["site_workhour"].ToString())), Utils.Maths(ro["site_workminu"].ToString()));
                // Same construction as worktime, using the site_outhour and site_outminu columns
                // to build outtime.
                mc.outtime = Utils.GetMinTime(Utils.GetHourTime(DateTime.Now.ToString("yyyy-MM-dd 00:00:00"), Utils.Maths(ro["site_outhour"].ToString())), Utils.Maths(ro["site_outminu"].ToString()));
                // The raw hour and minute numbers are also stored, so the same four columns are
                // read twice: once to build the two times above and once as plain integers.
                mc.workhour = Utils.Maths(ro["site_workhour"].ToString());
                mc.workminu = Utils.Maths(ro["site_workminu"].ToString());
                mc.outhour = Utils.Maths(ro["site_outhour"].ToString());
                mc.outminu = Utils.Maths(ro["site_outminu"].ToString());
                return mc;
            }
            else
                return null;
        }
        /// <summary>
        /// 用户参数
        /// </summary>
        public static UserInfo userinfo
        {
            // The current user is whoever Utils.myid names. Every read reloads that user's admins
            // row, and the property is null when no row matches that id.
            get { return GetUserInfo(Utils.myid); }
        }
        /// <summary>
        /// 用户参数
        /// </summary>
        public static UserInfo GetUserInfo(int uid)
        {
            // Uses the same admins table and "[id]=" filter as username, but copies the whole row
            // instead of one display string.
            UserInfo mu = new UserInfo();
            DataTable adm = Xmldata.XmlTable("admins", "" + "[id]=" + uid + "");
            if (adm.Rows.Count > 0)
            {
                DataRowView ro = adm.DefaultView[0];
                mu.username = ro["myadm_username"].ToString();
                // The password column is copied exactly as stored, with no conversion.
                mu.password = ro["myadm_password"].ToString();
                mu.myname = ro["myadm_myname"].ToString();
                mu.tel = ro["myadm_tel"].ToString();
                mu.position = ro["myadm_position"].ToString();
                mu.pic = ro["myadm_pic"].ToString();
                mu.email = ro["myadm_email"].ToString();
                mu.detail = ro["myadm_detail"].ToString();
                mu.times = ro["myadm_times"].ToString();
                // state is stored here as a number, while userstate compares strings such as "3",
                // so callers convert between the two.
                mu.state = Utils.Maths(ro["myadm_state"].ToString());
                mu.task = Utils.Maths(ro["myadm_task"].ToString());
                // permis holds the id of a row in the permis table. The strperm property passes it
                // to GetStrPerm.
                mu.permis = Utils.Maths(ro["myadm_permis"].ToString());
                mu.stores = Utils.Maths(ro["myadm_stores"].ToString());
                mu.filmer = Utils.Maths(ro["myadm_filmer"].ToString());
                mu.city = Utils.Maths(ro["myadm_city"].ToString());
                mu.cktelhs = Utils.Maths(ro["myadm_cktelhs"].ToString());
                mu.cktelhr = Utils.Maths(ro["myadm_cktelhr"].ToString());
                mu.cktelrs = Utils.Maths(ro["myadm_cktelrs"].ToString());
                mu.cktelrr = Utils.Maths(ro["myadm_cktelrr"].ToString());
                return mu;
            }
            else
                return null;
        }
        /// <summary>
        /// 用户权限
        /// </summary>
        public static StrPerm strperm
        {
            get
            {
                // A permis value of zero or less means the user has no attached permission set,
                // and null is returned. userinfo is read twice here, so two admins lookups run,
                // and the current user's row must exist for .permis to be reachable.
                if (userinfo.permis <= 0) return null;//没有附属权限
                return GetStrPerm(userinfo.permis);
            }
        }
        /// <summary>
        /// 用户权限
        /// </summary>
        public static StrPerm GetStrPerm(int uid)
        {
            // Despite its name, the uid parameter is a permis row id, not a user id.
            StrPerm mp = new StrPerm();
            DataTable adm = Xmldata.XmlTable("permis", "" + "[id]=" + uid + "");
            if (adm.Rows.Count > 0)
            {
                DataRowView ro = adm.DefaultView[0];
                mp.name = ro["permis_name"].ToString();
                mp.level = Utils.Maths(ro["permis_level"].ToString());
                // Flags (the *modi, *del and *resprice columns and most module switches) go
                // through Strtext.isTrue. Graded values (the *ckadd, *ckcon, *cktel and *views
                // columns, plus custom, admins, turnov, turnovmodi, task, summar, taskre, trends
                // and disummar) go through Utils.Maths. A column moved from one group to the other
                // needs its StrPerm field type changed to match.
                mp.hsmodi = Strtext.isTrue(ro["permis_hsmodi"].ToString());
                mp.hsdel = Strtext.isTrue(ro["permis_hsdel"].ToString());
                mp.hsresprice = Strtext.isTrue(ro["permis_hsresprice"].ToString());
                mp.hsckadd = Utils.Maths(ro["permis_hsckadd"].ToString());
                mp.hsckcon = Utils.Maths(ro["permis_hsckcon"].ToString());
                mp.hscktel = Utils.Maths(ro["permis_hscktel"].ToString());
                mp.hsviews = Utils.Maths(ro["permis_hsviews"].ToString());
                mp.hrmodi = Strtext.isTrue(ro["permis_hrmodi"].ToString());
                mp.hrdel = Strtext.isTrue(ro["permis_hrdel"].ToString());
                mp.hrresprice = Strtext.isTrue(ro["permis_hrresprice"].ToString());
                mp.hrckadd = Utils.Maths(ro["permis_hrckadd"].ToString());
                mp.hrckcon = Utils.Maths(ro["permis_hrckcon"].ToString());
                mp.hrcktel = Utils.Maths(ro["permis_hrcktel"].ToString());
                mp.hrviews = Utils.Maths(ro["permis_hrviews"].ToString());
                mp.rsmodi = Strtext.isTrue(ro["permis_rsmodi"].ToString());
                mp.rsdel = Strtext.isTrue(ro["permis_rsdel"].ToString());
                mp.rsresprice = Strtext.isTrue(ro["permis_rsresprice"].ToString());
                mp.rsckadd = Utils.Maths(ro["permis_rsckadd"].ToString());
                mp.rsckcon = Utils.Maths(ro["permis_rsckcon"].ToString());
                mp.rscktel = Utils.Maths(ro["permis_rscktel"].ToString());
                mp.rsviews = Utils.Maths(ro["permis_rsviews"].ToString());
                mp.rrmodi = Strtext.isTrue(ro["permis_rrmodi"].ToString());
                mp.rrdel = Strtext.isTrue(ro["permis_rrdel"].ToString());
                mp.rrresprice = Strtext.isTrue(ro["permis_rrresprice"].ToString());
                mp.rrckadd = Utils.Maths(ro["permis_rrckadd"].ToString());
                mp.rrckcon = Utils.Maths(ro["permis_rrckcon"].ToString());
                mp.rrcktel = Utils.Maths(ro["permis_rrcktel"].ToString());
                mp.rrviews = Utils.Maths(ro["permis_rrviews"].ToString());
                mp.houtrans = Strtext.isTrue(ro["permis_houtrans"].ToString());
                mp.houhas = Strtext.isTrue(ro["permis_houhas"].ToString());
                mp.hasmodi = Strtext.isTrue(ro["permis_hasmodi"].ToString());
                mp.housus = Strtext.isTrue(ro["permis_housus"].ToString());
                mp.susmodi = Strtext.isTrue(ro["permis_susmodi"].ToString());
                mp.susdel = Strtext.isTrue(ro["permis_susdel"].ToString());
                mp.commen = Strtext.isTrue(ro["permis_commen"].ToString());
                mp.modirecord = Strtext.isTrue(ro["permis_modirecord"].ToString());
                mp.delimg = Strtext.isTrue(ro["permis_delimg"].ToString());
                mp.cusmodi = Strtext.isTrue(ro["permis_cusmodi"].ToString());
                mp.cusdel = Strtext.isTrue(ro["permis_cusdel"].ToString());
                mp.custrans = Strtext.isTrue(ro["permis_custrans"].ToString());
                mp.custom = Utils.Maths(ro["permis_custom"].ToString());
                mp.config = Strtext.isTrue(ro["permis_config"].ToString());
                // admins is numeric while its neighbours adminsmodi and adminsdel are flags, so
                // the three are not read the same way.
                mp.admins = Utils.Maths(ro["permis_admins"].ToString());
                mp.adminsmodi = Strtext.isTrue(ro["permis_adminsmodi"].ToString());
                mp.adminsdel = Strtext.isTrue(ro["permis_adminsdel"].ToString());
                mp.announ = Strtext.isTrue(ro["permis_announ"].ToString());
                mp.announmodi = Strtext.isTrue(ro["permis_announmodi"].ToString());
                mp.announdel = Strtext.isTrue(ro["permis_announdel"].ToString());
                mp.estate = Strtext.isTrue(ro["permis_estate"].ToString());
                mp.estateadd = Strtext.isTrue(ro["permis_estateadd"].ToString());
                mp.estatemodi = Strtext.isTrue(ro["permis_estatemodi"].ToString());
                mp.estatedel = Strtext.isTrue(ro["permis_estatedel"].ToString());
                mp.linker = Strtext.isTrue(ro["permis_linker"].ToString());
                mp.linkermodi = Strtext.isTrue(ro["permis_linkermodi"].ToString());
                mp.linkerdel = Strtext.isTrue(ro["permis_linkerdel"].ToString());
                mp.guests = Strtext.isTrue(ro["permis_guests"].ToString());
                mp.guestsmodi = Strtext.isTrue(ro["permis_guestsmodi"].ToString());
                mp.guestsdel = Strtext.isTrue(ro["permis_guestsdel"].ToString());
                // stores is a flag in StrPerm but an integer in UserInfo. The two fields share a
                // name and nothing else.
                mp.stores = Strtext.isTrue(ro["permis_stores"].ToString());
                mp.storesmodi = Strtext.isTrue(ro["permis_storesmodi"].ToString());
                mp.storesdel = Strtext.isTrue(ro["permis_storesdel"].ToString());
                mp.newsli = Strtext.isTrue(ro["permis_newsli"].ToString());
                mp.newslimodi = Strtext.isTrue(ro["permis_newslimodi"].ToString());
                mp.newslidel = Strtext.isTrue(ro["permis_newslidel"].ToString());
                mp.newart = Strtext.isTrue(ro["permis_newart"].ToString());
                mp.newartmodi = Strtext.isTrue(ro["permis_newartmodi"].ToString());
                mp.newartdel = Strtext.isTrue(ro["permis_newartdel"].ToString());
                // turnov and turnovmodi are numeric while turnovdel is a flag, unlike the other
                // module groups, whose modi and del columns are both flags.
                mp.turnov = Utils.Maths(ro["permis_turnov"].ToString());
                mp.turnovmodi = Utils.Maths(ro["permis_turnovmodi"].ToString());
                mp.turnovdel = Strtext.isTrue(ro["permis_turnovdel"].ToString());
                mp.task = Utils.Maths(ro["permis_task"].ToString());
                mp.upfile = Strtext.isTrue(ro["permis_upfile"].ToString());
                mp.databackup = Strtext.isTrue(ro["permis_databackup"].ToString());
                mp.password = Strtext.isTrue(ro["permis_password"].ToString());
                mp.print = Strtext.isTrue(ro["permis_print"].ToString());
                mp.perm = Strtext.isTrue(ro["permis_perm"].ToString());
                mp.permadd = Strtext.isTrue(ro["permis_permadd"].ToString());
                mp.permmodi = Strtext.isTrue(ro["permis_permmodi"].ToString());
                mp.permdel = Strtext.isTrue(ro["permis_permdel"].ToString());
                mp.taskem = Strtext.isTrue(ro["permis_taskem"].ToString());
                mp.taskemadd = Strtext.isTrue(ro["permis_taskemadd"].ToString());
                mp.taskemmodi = Strtext.isTrue(ro["permis_taskemmodi"].ToString());
                mp.taskemdel = Strtext.isTrue(ro["permis_taskemdel"].ToString());
                // summar is numeric, yet its delete switch is read from a column named
                // permis_summarsdel, with an extra s, which the summarsdel field mirrors.
                mp.summar = Utils.Maths(ro["permis_summar"].ToString());
                mp.taskre = Utils.Maths(ro["permis_taskre"].ToString());
                mp.trends = Utils.Maths(ro["permis_trends"].ToString());
                mp.disummar = Utils.Maths(ro["permis_disummar"].ToString());
                mp.talent = Strtext.isTrue(ro["permis_talent"].ToString());
                mp.talentmodi = Strtext.isTrue(ro["permis_talentmodi"].ToString());
                mp.talentdel = Strtext.isTrue(ro["permis_talentdel"].ToString());
                mp.taskredel = Strtext.isTrue(ro["permis_taskredel"].ToString());
                mp.trendsdel = Strtext.isTrue(ro["permis_trendsdel"].ToString());
                mp.summarsdel = Strtext.isTrue(ro["permis_summarsdel"].ToString());
                mp.templa = Strtext.isTrue(ro["permis_templa"].ToString());
                mp.templamodi = Strtext.isTrue(ro["permis_templamodi"].ToString());
                mp.templadel = Strtext.isTrue(ro["permis_templadel"].ToString());
                mp.city = Strtext.isTrue(ro["permis_city"].ToString());
                mp.citymodi = Strtext.isTrue(ro["permis_citymodi"].ToString());
                mp.citydel = Strtext.isTrue(ro["permis_citydel"].ToString());
                mp.organi = Strtext.isTrue(ro["permis_organi"].ToString());
                mp.organimodi = Strtext.isTrue(ro["permis_organimodi"].ToString());
                mp.organidel = Strtext.isTrue(ro["permis_organidel"].ToString());
                mp.positi = Strtext.isTrue(ro["permis_positi"].ToString());
                mp.positimodi = Strtext.isTrue(ro["permis_positimodi"].ToString());
                mp.positidel = Strtext.isTrue(ro["permis_positidel"].ToString());
                mp.blackl = Strtext.isTrue(ro["permis_blackl"].ToString());
                mp.blacklmodi = Strtext.isTrue(ro["permis_blacklmodi"].ToString());
                mp.blackldel = Strtext.isTrue(ro["permis_blackldel"].ToString());
                mp.houlic = Strtext.isTrue(ro["permis_houlic"].ToString());
                mp.cushas = Strtext.isTrue(ro["permis_cushas"].ToString());
                mp.cusus = Strtext.isTrue(ro["permis_cusus"].ToString());
                mp.cusin = Strtext.isTrue(ro["permis_cusin"].ToString());
                mp.filmer = Strtext.isTrue(ro["permis_filmer"].ToString());
                mp.filmermodi = Strtext.isTrue(ro["permis_filmermodi"].ToString());
                mp.filmerdel = Strtext.isTrue(ro["permis_filmerdel"].ToString());
                return mp;
            }
            else
                return null;
        }
        /// <summary>
        /// 客户关联
        /// </summary>
        public static StrCus GetCustom(int uid)
        {
            StrCus mc = new StrCus();
            // Reads from the custom table with custom_-prefixed columns; the uid parameter is the
            // customer row id.
            DataTable adm = Xmldata.XmlTable("custom", "" + "[id]=" + uid + "");
            if (adm.Rows.Count > 0)
            {
                DataRowView ro = adm.DefaultView[0];
                // The text columns (payment, caddres, isestate, isdecor, protype) are copied with
                // ToString; every remaining column goes through Utils.Maths.
                mc.payment = ro["custom_payment"].ToString();
                mc.caddres = ro["custom_caddres"].ToString();
                mc.isestate = ro["custom_isestate"].ToString();
                mc.isdecor = ro["custom_isdecor"].ToString();
                mc.protype = ro["custom_protype"].ToString();
                mc.price = Utils.Maths(ro["custom_price"].ToString());
                mc.area = Utils.Maths(ro["custom_area"].ToString());
                mc.aread = Utils.Maths(ro["custom_aread"].ToString());
                mc.floor = Utils.Maths(ro["custom_floor"].ToString());
                mc.floord = Utils.Maths(ro["custom_floord"].ToString());
                mc.unit = Utils.Maths(ro["custom_unit"].ToString());
                mc.unitd = Utils.Maths(ro["custom_unitd"].ToString());
                mc.state = Utils.Maths(ro["custom_state"].ToString());
                mc.retypes = Utils.Maths(ro["custom_retypes"].ToString());
                mc.houtype = Utils.Maths(ro["custom_houtype"].ToString());
                mc.userid = Utils.Maths(ro["custom_userid"].ToString());
                mc.stores = Utils.Maths(ro["custom_stores"].ToString());
                mc.film = Utils.Maths(ro["custom_film"].ToString());
                mc.city = Utils.Maths(ro["custom_city"].ToString());
                mc.corner = Utils.Maths(ro["custom_corner"].ToString());
                mc.revenue = Utils.Maths(ro["custom_revenue"].ToString());
                return mc;
            }
            // There is no else branch here, but the effect matches the other getters: null when no
            // customer row has that id.
            return null;
        }
        /// <summary>
        /// 二手房信息
        /// </summary>
        public static StrHou GetStrHou(int uid)
        {
            StrHou mc = new StrHou();
            // The table is named houser while its columns use the house_ prefix. GetStrRet fills
            // the same StrHou shape from the retail table, so callers cannot tell the two sources
            // apart from the returned object.
            DataTable adm = Xmldata.XmlTable("houser", "" + "[id]=" + uid + "");
            if (adm.Rows.Count > 0)
            {
                DataRowView ro = adm.DefaultView[0];
                mc.fiid = Utils.Maths(ro["house_fiid"].ToString());
                mc.type = Utils.Maths(ro["house_type"].ToString());
                mc.stores = Utils.Maths(ro["house_stores"].ToString());
                mc.city = Utils.Maths(ro["house_city"].ToString());
                mc.userid = Utils.Maths(ro["house_userid"].ToString());
                return mc;
            }
            else
                return null;
        }
        /// <summary>
        /// 商铺/写字楼信息
        /// </summary>
        public static StrHou GetStrRet(int uid)
        {
            StrHou mc = new StrHou();
            // Mirrors GetStrHou column for column, with retail_ in place of house_.
            DataTable adm = Xmldata.XmlTable("retail", "" + "[id]=" + uid + "");
            if (adm.Rows.Count > 0)
            {
                DataRowView ro = adm.DefaultView[0];
                mc.fiid = Utils.Maths(ro["retail_fiid"].ToString());
                mc.type = Utils.Maths(ro["retail_type"].ToString());
                mc.stores = Utils.Maths(ro["retail_stores"].ToString());
                mc.city = Utils.Maths(ro["retail_city"].ToString());
                mc.userid = Utils.Maths(ro["retail_userid"].ToString());
                return mc;
            }
            else
                return null;
        }
        /// <summary>
        /// 城市参数
        /// </summary>
        public static StrCit City
        {
            // Looks up the city whose id is stored in the current user's city column, so it needs
            // both the admins row and a matching cityes row. It returns null when the city row is
            // missing.
            get { return GetStrCit(userinfo.city); }
        }
        /// <summary>
        /// 城市参数
        /// </summary>
        public static StrCit GetStrCit(int uid)
        {
            StrCit mc = new StrCit();
            // The table name is cityes, while the column prefix is city_.
            DataTable adm = Xmldata.XmlTable("cityes", "" + "[id]=" + uid + "");
            if (adm.Rows.Count > 0)
            {
                DataRowView ro = adm.DefaultView[0];
                mc.name = ro["city_name"].ToString();
                mc.provinces = ro["city_provinces"].ToString();
                // namepy is derived from the same city_name text through CHS2PinYin.Convert rather
                // than read from its own column.
                mc.namepy = CHS2PinYin.Convert(ro["city_name"].ToString());
                mc.list = Utils.Maths(ro["city_list"].ToString());
                // Coordinates go through Utils.Maths like the other numeric columns, so lng and
                // lat take whatever type and precision that conversion returns.
                mc.lng = Utils.Maths(ro["city_lng"].ToString());
                mc.lat = Utils.Maths(ro["city_lat"].ToString());
                return mc;
            }
            else
                return null;
        }
        /// <summary>
        /// 楼盘参数
        /// </summary>
        public static StrTate GetStrTate(int uid)
        {
            StrTate mc = new StrTate();
            DataTable adm = Xmldata.XmlTable("estate", "" + "[id]=" + uid + "");
            if (adm.Rows.Count > 0)
            {
                DataRowView ro = adm.DefaultView[0];
                mc.name = ro["estate_name"].ToString();
                // Field and column names differ here: perip is read from estate_surrou, and
                // further down addate is read from estate_sdate.
                mc.perip = ro["estate_surrou"].ToString();
                mc.pronat = ro["estate_pronat"].ToString();
                mc.proadm = ro["estate_proadm"].ToString();
                mc.filmer = Utils.Maths(ro["estate_filmer"].ToString());
                mc.secid = Utils.Maths(ro["estate_secid"].ToString());
                mc.addate = Utils.Maths(ro["estate_sdate"].ToString());
                // An estate with no positive nearby value points at itself. With id 12 and
                // estate_nearby 0, nearby becomes 12. With estate_nearby 5, nearby becomes 5.
                // nearby is zero or less only when the row's own id is.
                if (Utils.Maths(ro["estate_nearby"].ToString()) <= 0) mc.nearby = Utils.Maths(ro["id"].ToString());
                else mc.nearby = Utils.Maths(ro["estate_nearby"].ToString());
                return mc;
            }
            else
                return null;
        }
        /// <summary>
        /// 楼栋参数
        /// </summary>
        public static StrBui GetStrBui(int uid)
        {
            // Reads from the builds table with build_-prefixed columns; the uid parameter is the
            // building row id.
            StrBui mc = new StrBui();
            DataTable adm = Xmldata.XmlTable("builds", "" + "[id]=" + uid + "");
            if (adm.Rows.Count > 0)
            {
                DataRowView ro = adm.DefaultView[0];
                // The descriptive columns stay as text; film, scid, esid and allfloor go through
                // Utils.Maths.
                mc.name = ro["build_name"].ToString();
                mc.protype = ro["build_protype"].ToString();
                mc.proice = ro["build_proice"].ToString();
                mc.proicetype = ro["build_proicetype"].ToString();
                mc.propertype = ro["build_propertype"].ToString();
                mc.toward = ro["build_toward"].ToString();
                mc.differ = ro["build_differ"].ToString();
                mc.film = Utils.Maths(ro["build_film"].ToString());
                mc.scid = Utils.Maths(ro["build_scid"].ToString());
                mc.esid = Utils.Maths(ro["build_esid"].ToString());
                mc.allfloor = Utils.Maths(ro["build_allfloor"].ToString());
                return mc;
            }
            else
                return null;
        }
        /// <summary>
        /// 推荐排序
        /// </summary>
        public static string orders
        {
            get
            {
                // Module values 3 and 4 sort on retail_ columns; every other module uses house_
                // columns. The result is a sort expression in bracketed-column syntax, always
                // descending. For example, Module 4 with Config.order 2 gives "[retail_price]
                // desc", and Module 1 with order 0 gives "[id] desc".
                if (Utils.Module == 3 || Utils.Module == 4)
                {
                    // Each Config.order test here reads Config anew, so up to three config lookups
                    // run per call, and a config row must exist or Config is null.
                    if (Config.order == 3) return "[retail_area] desc";//面积
                    else if (Config.order == 2) return "[retail_price] desc";//价格
                    else if (Config.order == 1) return "[retail_reftimes] desc";//刷新
                    else return "[id] desc";//默认
                }
                else
                {
                    // The same order codes as the retail branch: 3 sorts by area, 2 by price, 1 by
                    // reftimes, and any other value falls back to id.
                    if (Config.order == 3) return "[house_area] desc";//面积
                    else if (Config.order == 2) return "[house_price] desc";//价格
                    else if (Config.order == 1) return "[house_reftimes] desc";//刷新
                    else return "[id] desc";//默认
                }
            }
        }
    }
}
