/*
 * Holds the permission set of one management account entry: a name, a level, and one field per
 * right, each either a bool switch or an int quota. Every field is reached through a read-write
 * property that only stores or returns it, so nothing here validates ranges or enforces a right. A
 * fresh instance grants nothing until assigned: bools start false and ints start 0. Only name does
 * any work on read, trimming its text.
 */
using System;

namespace Qualevel.Data
{
    /// <summary>
    /// 微代理管理账号权限表结构体
    /// </summary>
    public class StrPerm {
        #region 权限定义
        /// <summary>
        /// The entry's display name; it starts null, so its trimming getter throws
        /// NullReferenceException if read before any assignment.
        /// </summary>
        string p_name;
        /// <summary>
        /// Level number, stored exactly as given; no range is checked anywhere in this class.
        /// </summary>
        int p_level;

        /// <summary>
        /// The next 28 fields form four blocks of seven, one per listing kind (hs, hr, rs, rr),
        /// each laid out identically: modify, delete and restore switches, then three daily view
        /// counts and a refresh count.
        /// </summary>
        bool p_hsmodi;              // 租赁房源：有权限修改
        bool p_hsdel;               // 租赁房源：有权限删除
        bool p_hsresprice;          // 租赁房源：有权限恢复(已成交/已下架)
        /// <summary>
        /// The ck counts are plain ints; an unset instance holds 0 for each, and whether 0 means
        /// none or no limit is decided by the code that reads them.
        /// </summary>
        int p_hsckadd;              // 租赁房源：当天可查看发布数量
        int p_hsckcon;              // 租赁房源：当天可查看联系数量
        int p_hscktel;              // 租赁房源：当天可查看电话数量
        int p_hsviews;              // 租赁房源：单资料日内刷新次数
        bool p_hrmodi;              // 租售房源：有权限修改
        bool p_hrdel;               // 租售房源：有权限删除
        bool p_hrresprice;          // 租售房源：有权限恢复(已成交/已下架)
        int p_hrckadd;              // 租售房源：当天可查看发布数量
        int p_hrckcon;              // 租售房源：当天可查看联系数量
        int p_hrcktel;              // 租售房源：当天可查看电话数量
        int p_hrviews;              // 租售房源：单资料日内刷新次数
        /// <summary>
        /// The rs and rr blocks repeat the hs layout field for field, so a change to one block's
        /// shape usually has to be copied to the other three.
        /// </summary>
        bool p_rsmodi;              // 转让店面：有权限修改
        bool p_rsdel;               // 转让店面：有权限删除
        bool p_rsresprice;          // 转让店面：有权限恢复(已成交/已下架)
        int p_rsckadd;              // 转让店面：当天可查看发布数量
        int p_rsckcon;              // 转让店面：当天可查看联系数量
        int p_rscktel;              // 转让店面：当天可查看电话数量
        int p_rsviews;              // 转让店面：单资料日内刷新次数
        bool p_rrmodi;              // 店铺求购：有权限修改
        bool p_rrdel;               // 店铺求购：有权限删除
        bool p_rrresprice;          // 店铺求购：有权限恢复(已成交/已下架)
        int p_rrckadd;              // 店铺求购：当天可查看发布数量
        int p_rrckcon;              // 店铺求购：当天可查看联系数量
        int p_rrcktel;              // 店铺求购：当天可查看电话数量
        int p_rrviews;              // 店铺求购：单资料日内刷新次数
        /// <summary>
        /// Nine shop-business switches follow; hasmodi and susmodi are separate flags with separate
        /// properties, so setting one never changes the other.
        /// </summary>
        bool p_houtrans;            // 店铺业务：可查看转介绍资料(电话，地址)
        bool p_houhas;              // 店铺业务：可签约物业资料(电话，地址)
        bool p_hasmodi;             // 店铺业务：有权限修改(已静止)
        bool p_housus;              // 店铺业务：可投诉物业资料
        bool p_susmodi;             // 店铺业务：有权限修改
        bool p_susdel;              // 店铺业务：有权限删除
        /// <summary>
        /// Each of these three switches gates several actions at once, so granting one grants every
        /// action listed in its comment.
        /// </summary>
        bool p_commen;              // 微代理评论：有权限屏蔽/发布
        bool p_modirecord;          // 反馈记录：有权限屏蔽/发布/删除
        bool p_delimg;              // 资料图片：有权限屏蔽/发布/删除

        /// <summary>
        /// Customer-data rights: three switches plus the custom daily count; the property for
        /// custrans is declared further down, between password and print, not beside its group.
        /// </summary>
        bool p_cusmodi;             // 客户资料：有权限修改
        bool p_cusdel;              // 客户资料：有权限删除
        bool p_custrans;            // 客户资料：可查看转介绍(电话，地址)
        /// <summary>
        /// An int rather than a bool, so it carries a count and reads 0 until set.
        /// </summary>
        int p_custom;                // 客户资料：每日可查看联系数量

        bool p_config;              // 系统设置
        /// <summary>
        /// A count ceiling, not a switch; any int, including 0 or a negative number, is stored
        /// unchanged.
        /// </summary>
        int p_admins;                // 系统账号：可管理账号数量上限
        bool p_adminsmodi;          // 系统账号：有权限修改
        bool p_adminsdel;           // 系统账号：有权限删除
        /// <summary>
        /// Most modules from here on follow a publish/modify/delete triple of switches; estate,
        /// perm and taskem add a fourth add flag to that pattern.
        /// </summary>
        bool p_announ;				// 公告管理：有权限发布
        bool p_announmodi;			// 公告管理：有权限修改
        bool p_announdel;			// 公告管理：有权限删除       
        bool p_estate;				// 楼盘管理：有权限发布
        bool p_estateadd;			// 楼盘管理：有权限编辑
        bool p_estatemodi;			// 楼盘管理：有权限修改
        bool p_estatedel;			// 楼盘管理：有权限删除
        bool p_linker;				// 楼盘管理联系人：有权限发布
        bool p_linkermodi;			// 楼盘管理联系人：有权限修改
        bool p_linkerdel;			// 楼盘管理联系人：有权限删除
        bool p_guests;				// 企业合作：有权限发布
        bool p_guestsmodi;			// 企业合作：有权限修改
        bool p_guestsdel;			// 企业合作：有权限删除
        /// <summary>
        /// A bool module right; the stores member of StrHou is an unrelated int in another class.
        /// </summary>
        bool p_stores;				// 总线场：有权限发布
        bool p_storesmodi;			// 总线场：有权限修改
        bool p_storesdel;			// 总线场：有权限删除
        bool p_newsli;              // 新闻栏目目录：有权限发布
        bool p_newslimodi;          // 新闻栏目目录：有权限修改
        bool p_newslidel;           // 新闻栏目目录：有权限删除
        bool p_newart;              // 新闻信息：有权限发布
        bool p_newartmodi;          // 新闻信息：有权限修改
        bool p_newartdel;           // 新闻信息：有权限删除
        /// <summary>
        /// turnov and turnovmodi are ints holding levels; nothing keeps turnovmodi inside the 0 to
        /// 2 range its comment lists.
        /// </summary>
        int p_turnov;                // 交易管理：有数据流查询列表(0:无权限)
        int p_turnovmodi;            // 交易管理：有权限修改数据(0:无,1:协同,2:总部)
        bool p_turnovdel;			// 交易管理：有数据流删除列表
        /// <summary>
        /// These four rights are single switches with no modify or delete companions.
        /// </summary>
        bool p_upfile;				// 文件上传管理
        bool p_databackup;			// 数据维护管理（月备/年备）
        bool p_password;			// 修改密码
        bool p_print;				// 打印管理
        /// <summary>
        /// The account-permission module has four switches: view, add, modify and delete.
        /// </summary>
        bool p_perm;                // 账号权限定义：有权限查看
        bool p_permadd;             // 账号权限定义：有权限发布
        bool p_permmodi;            // 账号权限定义：有权限修改
        bool p_permdel;             // 账号权限定义：有权限删除
        bool p_taskem;              // 任务设置：有权限发布
        bool p_taskemadd;           // 任务设置：有权限设定
        bool p_taskemmodi;          // 任务设置：有权限修改
        bool p_taskemdel;           // 任务设置：有权限删除
        bool p_talent;              // 人才库：有权限发布
        bool p_talentmodi;          // 人才库：有权限修改
        bool p_talentdel;           // 人才库：有权限删除
        /// <summary>
        /// taskre and task are ints while taskredel is a bool, so the first two can hold more than
        /// on or off.
        /// </summary>
        int p_taskre;                // 任务反馈管理：有权限查看反馈
        int p_task;                  // 任务反馈管理：有权限赋值总监
        bool p_taskredel;           // 任务反馈管理：有权限删除
        /// <summary>
        /// trends and summar use 0 to deny viewing; disummar, like task, is an int rather than a
        /// switch.
        /// </summary>
        int p_trends;                // 动态记录管理：有权限查看动态(0:无权限)
        bool p_trendsdel;           // 动态记录管理：有权限删除
        int p_summar;                // 总结报告管理：有权限查看报告(0:无权限)
        int p_disummar;              // 总结报告管理：有权限赋值总监
        bool p_summarsdel;          // 总结报告管理：有权限删除
        bool p_templa;              // 模板信息管理：有权限发布
        bool p_templamodi;          // 模板信息管理：有权限修改
        bool p_templadel;           // 模板信息管理：有权限删除
        /// <summary>
        /// The filmer triple is declared here, but its three properties are the last ones in the
        /// class, after cusin.
        /// </summary>
        bool p_filmer;              // 所属合伙人管理：有权限发布
        bool p_filmermodi;          // 所属合伙人管理：有权限修改
        bool p_filmerdel;           // 所属合伙人管理：有权限删除
        bool p_city;                // 城市/行政区管理：有权限发布
        bool p_citymodi;            // 城市/行政区管理：有权限修改
        bool p_citydel;             // 城市/行政区管理：有权限删除
        bool p_organi;              // 组织架构管理：有权限发布
        bool p_organimodi;          // 组织架构管理：有权限修改
        bool p_organidel;           // 组织架构管理：有权限删除
        bool p_positi;              // 职位列表管理：有权限发布
        bool p_positimodi;          // 职位列表管理：有权限修改
        bool p_positidel;           // 职位列表管理：有权限删除
        bool p_blackl;              // 账号黑名单：有权限添加
        bool p_blacklmodi;          // 账号黑名单：有权限修改
        bool p_blackldel;           // 账号黑名单：有权限删除
        /// <summary>
        /// The last four switches each gate downloading one document form.
        /// </summary>
        bool p_houlic;              // 店铺转让授权书：有下载权限
        bool p_cushas;              // 客户需求确认书：有下载权限
        bool p_cusus;               // 物业委托投诉书：有下载权限
        bool p_cusin;               // 客户意见反馈登记表：有下载权限
        #endregion
        #region 权限字段赋值及取值
        /// <summary>
        /// name is the only property whose getter does work: a stored " Admin " reads back as
        /// "Admin", while the stored field keeps the spaces.
        /// </summary>
        public string name {
            set { p_name = value; }
            get { return p_name.Trim(); }
        }
        /// <summary>
        /// Stored verbatim; any ordering or comparison of levels happens outside this class.
        /// </summary>
        public int level {
            set { p_level = value; }
            get { return p_level; }
        }
        /// <summary>
        /// Properties from here through rrviews mirror the four listing blocks in declaration
        /// order, each a direct pass-through of its field.
        /// </summary>
        public bool hsmodi {
            set { p_hsmodi = value; }
            get { return p_hsmodi; }
        }
        public bool hsdel {
            set { p_hsdel = value; }
            get { return p_hsdel; }
        }
        public bool hsresprice {
            set { p_hsresprice = value; }
            get { return p_hsresprice; }
        }
        /// <summary>
        /// A negative count is accepted as-is, since no setter in this class clamps or rejects
        /// values.
        /// </summary>
        public int hsckadd {
            set { p_hsckadd = value; }
            get { return p_hsckadd; }
        }
        public int hsckcon {
            set { p_hsckcon = value; }
            get { return p_hsckcon; }
        }
        public int hscktel {
            set { p_hscktel = value; }
            get { return p_hscktel; }
        }
        public int hsviews {
            set { p_hsviews = value; }
            get { return p_hsviews; }
        }
        public bool hrmodi {
            set { p_hrmodi = value; }
            get { return p_hrmodi; }
        }
        public bool hrdel {
            set { p_hrdel = value; }
            get { return p_hrdel; }
        }
        public bool hrresprice {
            set { p_hrresprice = value; }
            get { return p_hrresprice; }
        }
        public int hrckadd {
            set { p_hrckadd = value; }
            get { return p_hrckadd; }
        }
        public int hrckcon {
            set { p_hrckcon = value; }
            get { return p_hrckcon; }
        }
        public int hrcktel {
            set { p_hrcktel = value; }
            get { return p_hrcktel; }
        }
        public int hrviews {
            set { p_hrviews = value; }
            get { return p_hrviews; }
        }
        /// <summary>
        /// The rs properties start here, following the same seven-member order as the hs and hr
        /// groups above.
        /// </summary>
        public bool rsmodi {
            set { p_rsmodi = value; }
            get { return p_rsmodi; }
        }
        public bool rsdel {
            set { p_rsdel = value; }
            get { return p_rsdel; }
        }
        public bool rsresprice {
            set { p_rsresprice = value; }
            get { return p_rsresprice; }
        }
        public int rsckadd {
            set { p_rsckadd = value; }
            get { return p_rsckadd; }
        }
        public int rsckcon {
            set { p_rsckcon = value; }
            get { return p_rsckcon; }
        }
        public int rscktel {
            set { p_rscktel = value; }
            get { return p_rscktel; }
        }
        public int rsviews {
            set { p_rsviews = value; }
            get { return p_rsviews; }
        }
        /// <summary>
        /// The rr properties start here and complete the fourth listing block.
        /// </summary>
        public bool rrmodi {
            set { p_rrmodi = value; }
            get { return p_rrmodi; }
        }
        public bool rrdel {
            set { p_rrdel = value; }
            get { return p_rrdel; }
        }
        public bool rrresprice {
            set { p_rrresprice = value; }
            get { return p_rrresprice; }
        }
        public int rrckadd {
            set { p_rrckadd = value; }
            get { return p_rrckadd; }
        }
        public int rrckcon {
            set { p_rrckcon = value; }
            get { return p_rrckcon; }
        }
        public int rrcktel {
            set { p_rrcktel = value; }
            get { return p_rrcktel; }
        }
        public int rrviews {
            set { p_rrviews = value; }
            get { return p_rrviews; }
        }
        /// <summary>
        /// Shop-business switches from houtrans to susdel, in the same order as their fields.
        /// </summary>
        public bool houtrans {
            set { p_houtrans = value; }
            get { return p_houtrans; }
        }
        public bool houhas {
            set { p_houhas = value; }
            get { return p_houhas; }
        }
        public bool hasmodi {
            set { p_hasmodi = value; }
            get { return p_hasmodi; }
        }
        public bool housus {
            set { p_housus = value; }
            get { return p_housus; }
        }
        public bool susmodi {
            set { p_susmodi = value; }
            get { return p_susmodi; }
        }
        public bool susdel {
            set { p_susdel = value; }
            get { return p_susdel; }
        }
        /// <summary>
        /// commen, modirecord and delimg each expose one switch that covers several actions.
        /// </summary>
        public bool commen {
            set { p_commen = value; }
            get { return p_commen; }
        }
        public bool modirecord {
            set { p_modirecord = value; }
            get { return p_modirecord; }
        }
        public bool delimg {
            set { p_delimg = value; }
            get { return p_delimg; }
        }
        public bool cusmodi {
            set { p_cusmodi = value; }
            get { return p_cusmodi; }
        }
        public bool cusdel {
            set { p_cusdel = value; }
            get { return p_cusdel; }
        }
        /// <summary>
        /// custom is the only int among the customer rights; its neighbours cusmodi and cusdel are
        /// bools.
        /// </summary>
        public int custom {
            set { p_custom = value; }
            get { return p_custom; }
        }
        public bool config {
            set { p_config = value; }
            get { return p_config; }
        }
        /// <summary>
        /// The account ceiling is returned as stored; a value of 0 is indistinguishable from never
        /// having been set.
        /// </summary>
        public int admins {
            set { p_admins = value; }
            get { return p_admins; }
        }
        public bool adminsmodi {
            set { p_adminsmodi = value; }
            get { return p_adminsmodi; }
        }
        public bool adminsdel {
            set { p_adminsdel = value; }
            get { return p_adminsdel; }
        }
        public bool announ {
            set { p_announ = value; }
            get { return p_announ; }
        }
        public bool announmodi {
            set { p_announmodi = value; }
            get { return p_announmodi; }
        }
        public bool announdel {
            set { p_announdel = value; }
            get { return p_announdel; }
        }
        /// <summary>
        /// The estate module is one of three with a separate add switch alongside publish, modify
        /// and delete.
        /// </summary>
        public bool estate {
            set { p_estate = value; }
            get { return p_estate; }
        }
        public bool estateadd {
            set { p_estateadd = value; }
            get { return p_estateadd; }
        }
        public bool estatemodi {
            set { p_estatemodi = value; }
            get { return p_estatemodi; }
        }
        public bool estatedel {
            set { p_estatedel = value; }
            get { return p_estatedel; }
        }
        public bool linker {
            set { p_linker = value; }
            get { return p_linker; }
        }
        public bool linkermodi {
            set { p_linkermodi = value; }
            get { return p_linkermodi; }
        }
        public bool linkerdel {
            set { p_linkerdel = value; }
            get { return p_linkerdel; }
        }
        public bool guests {
            set { p_guests = value; }
            get { return p_guests; }
        }
        public bool guestsmodi {
            set { p_guestsmodi = value; }
            get { return p_guestsmodi; }
        }
        public bool guestsdel {
            set { p_guestsdel = value; }
            get { return p_guestsdel; }
        }
        /// <summary>
        /// Returns a bool right; do not confuse with the int stores of StrHou when mapping data
        /// between the two.
        /// </summary>
        public bool stores {
            set { p_stores = value; }
            get { return p_stores; }
        }
        public bool storesmodi {
            set { p_storesmodi = value; }
            get { return p_storesmodi; }
        }
        public bool storesdel {
            set { p_storesdel = value; }
            get { return p_storesdel; }
        }
        public bool newsli {
            set { p_newsli = value; }
            get { return p_newsli; }
        }
        public bool newslimodi {
            set { p_newslimodi = value; }
            get { return p_newslimodi; }
        }
        public bool newslidel {
            set { p_newslidel = value; }
            get { return p_newslidel; }
        }
        public bool newart {
            set { p_newart = value; }
            get { return p_newart; }
        }
        public bool newartmodi {
            set { p_newartmodi = value; }
            get { return p_newartmodi; }
        }
        public bool newartdel {
            set { p_newartdel = value; }
            get { return p_newartdel; }
        }
        /// <summary>
        /// turnov and turnovmodi return ints, so callers testing them as yes or no must compare
        /// against 0, because C# does not convert int to bool.
        /// </summary>
        public int turnov {
            set { p_turnov = value; }
            get { return p_turnov; }
        }
        public int turnovmodi {
            set { p_turnovmodi = value; }
            get { return p_turnovmodi; }
        }
        public bool turnovdel {
            set { p_turnovdel = value; }
            get { return p_turnovdel; }
        }
        public bool upfile {
            set { p_upfile = value; }
            get { return p_upfile; }
        }
        public bool databackup {
            set { p_databackup = value; }
            get { return p_databackup; }
        }
        public bool password {
            set { p_password = value; }
            get { return p_password; }
        }
        /// <summary>
        /// custrans belongs to the customer-data group declared earlier; its property sits here
        /// between password and print, so editing that group means looking in both places.
        /// </summary>
        public bool custrans
        {
            set { p_custrans = value; }
            get { return p_custrans; }
        }
        public bool print {
            set { p_print = value; }
            get { return p_print; }
        }
        /// <summary>
        /// The four account-permission properties follow the same view/add/modify/delete pattern as
        /// estate and taskem.
        /// </summary>
        public bool perm {
            set { p_perm = value; }
            get { return p_perm; }
        }
        public bool permadd {
            set { p_permadd = value; }
            get { return p_permadd; }
        }
        public bool permmodi {
            set { p_permmodi = value; }
            get { return p_permmodi; }
        }
        public bool permdel {
            set { p_permdel = value; }
            get { return p_permdel; }
        }
        public bool taskem {
            set { p_taskem = value; }
            get { return p_taskem; }
        }
        public bool taskemadd {
            set { p_taskemadd = value; }
            get { return p_taskemadd; }
        }
        public bool taskemmodi {
            set { p_taskemmodi = value; }
            get { return p_taskemmodi; }
        }
        public bool taskemdel {
            set { p_taskemdel = value; }
            get { return p_taskemdel; }
        }
        public bool talent {
            set { p_talent = value; }
            get { return p_talent; }
        }
        public bool talentmodi {
            set { p_talentmodi = value; }
            get { return p_talentmodi; }
        }
        public bool talentdel {
            set { p_talentdel = value; }
            get { return p_talentdel; }
        }
        /// <summary>
        /// taskre and task return ints, so like turnov they need a numeric comparison rather than a
        /// bool test.
        /// </summary>
        public int taskre {
            set { p_taskre = value; }
            get { return p_taskre; }
        }
        public int task {
            set { p_task = value; }
            get { return p_task; }
        }
        public bool taskredel {
            set { p_taskredel = value; }
            get { return p_taskredel; }
        }
        /// <summary>
        /// trends returns an int, with 0 meaning no view right, while trendsdel is a plain switch.
        /// </summary>
        public int trends {
            set { p_trends = value; }
            get { return p_trends; }
        }
        public bool trendsdel {
            set { p_trendsdel = value; }
            get { return p_trendsdel; }
        }
        public int summar {
            set { p_summar = value; }
            get { return p_summar; }
        }
        /// <summary>
        /// disummar is an int like task, the other field its comment describes as assigning a
        /// director.
        /// </summary>
        public int disummar {
            set { p_disummar = value; }
            get { return p_disummar; }
        }
        public bool summarsdel {
            set { p_summarsdel = value; }
            get { return p_summarsdel; }
        }
        public bool templa {
            set { p_templa = value; }
            get { return p_templa; }
        }
        public bool templamodi {
            set { p_templamodi = value; }
            get { return p_templamodi; }
        }
        public bool templadel {
            set { p_templadel = value; }
            get { return p_templadel; }
        }
        /// <summary>
        /// A bool module right, unrelated to the int city of StrHou.
        /// </summary>
        public bool city {
            set { p_city = value; }
            get { return p_city; }
        }
        public bool citymodi {
            set { p_citymodi = value; }
            get { return p_citymodi; }
        }
        public bool citydel {
            set { p_citydel = value; }
            get { return p_citydel; }
        }
        public bool organi {
            set { p_organi = value; }
            get { return p_organi; }
        }
        public bool organimodi {
            set { p_organimodi = value; }
            get { return p_organimodi; }
        }
        public bool organidel {
            set { p_organidel = value; }
            get { return p_organidel; }
        }
        public bool positi {
            set { p_positi = value; }
            get { return p_positi; }
        }
        public bool positimodi {
            set { p_positimodi = value; }
            get { return p_positimodi; }
        }
        public bool positidel {
            set { p_positidel = value; }
            get { return p_positidel; }
        }
        /// <summary>
        /// The blacklist module follows the add/modify/delete triple of switches.
        /// </summary>
        public bool blackl {
            set { p_blackl = value; }
            get { return p_blackl; }
        }
        public bool blacklmodi {
            set { p_blacklmodi = value; }
            get { return p_blacklmodi; }
        }
        public bool blackldel {
            set { p_blackldel = value; }
            get { return p_blackldel; }
        }
        /// <summary>
        /// The four download switches, one per document form.
        /// </summary>
        public bool houlic {
            set { p_houlic = value; }
            get { return p_houlic; }
        }
        public bool cushas {
            set { p_cushas = value; }
            get { return p_cushas; }
        }
        public bool cusus {
            set { p_cusus = value; }
            get { return p_cusus; }
        }
        public bool cusin {
            set { p_cusin = value; }
            get { return p_cusin; }
        }
        /// <summary>
        /// filmer, filmermodi and filmerdel are the last properties, though their fields are
        /// declared between templa and city.
        /// </summary>
        public bool filmer {
            set { p_filmer = value; }
            get { return p_filmer; }
        }
        public bool filmermodi {
            set { p_filmermodi = value; }
            get { return p_filmermodi; }
        }
        public bool filmerdel {
            set { p_filmerdel = value; }
            get { return p_filmerdel; }
        }
        #endregion
    }
}
