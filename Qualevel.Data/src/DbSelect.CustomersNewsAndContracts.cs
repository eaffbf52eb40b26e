/*
 * Runs read-only SELECT queries against the custom, follow, config, newsli, newart, guests, commen
 * and turnov tables, whose names are built by putting the shared Utils.prefix in front. Most
 * features come as an overload pair. One overload returns a page of rows as a DataTable through
 * DbHelper.Getsealist with currentpage and pagesize. The other returns count(*) through
 * DbHelper.Getnumber with the same WHERE clause, so the count can size the pages of that list.
 * Caller values mostly travel as DbParameters built by DbHelper.MakeInParam, except in the
 * saechcustom and seanewart searches, which splice ints and a caller-supplied SQL fragment into
 * the text. Every method is static and reads no state between calls except Utils.prefix and the
 * server clock.
 */
using System;
using System.Data;

using System.Data.Common;
using System.Data.SqlClient;
using System.Security.Cryptography;

using Qualevel.Common;

namespace Qualevel.Data
{
    public partial class DbSelect
    {
        #region 客戶管理

        /// <summary>
        /// 获取用户来源统计
        /// </summary>
        /// <param name="userid">アカウント</param>
        /// <param name="state">状态0/1</param>
        /// <param name="retypes">类型</param>
        /// <returns></returns>
        public static int usercustoms(int userid, int state, int retypes)
        {
            // Each MakeInParam call gives a name, SQL type, size and value. Int parameters use
            // size 4 to match a 4-byte integer, and each name must match its @ placeholder in the
            // query text exactly.
            DbParameter[] parameters = { 
				DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
                DbHelper.MakeInParam("@state",SqlDbType.Int,4,state),
                DbHelper.MakeInParam("@retypes",SqlDbType.Int,4,retypes)};
            // Counts rows matching state, userid and retypes together. It ignores custom_houtype,
            // so its total can exceed the rows the paged overload below lists for any single
            // houtype. If Utils.prefix were "p_", the table text would become [p_custom].
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_userid]=@userid and [custom_retypes]=@retypes", parameters);
        }
        /// <summary>
        /// 获取用户来源统计
        /// </summary>
        /// <param name="userid">アカウント</param>
        /// <param name="state">状态0/1</param>
        /// <param name="retypes">类型</param>
        /// <param name="houtype">给后台查询类型:0综合(已领取/1)/1直接进入公海(0)/2跟进2天及以上</param>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable usercustoms(int userid, int state, int retypes, int houtype, int currentpage, int pagesize)
        {
            // Same three filters as the count above plus @houtype. All four are ANDed, so a row
            // must match every one.
            DbParameter[] parameters = { 
				DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
                DbHelper.MakeInParam("@state",SqlDbType.Int,4,state),
                DbHelper.MakeInParam("@retypes",SqlDbType.Int,4,retypes),
                DbHelper.MakeInParam("@houtype",SqlDbType.Int,4,houtype)};
            // Getsealist receives the page number and size along with the parameters, and
            // Tables[0] takes the first table of the DataSet it returns. Ordering by [id] desc
            // puts the highest id on the first page.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_userid]=@userid and [custom_retypes]=@retypes and [custom_houtype]=@houtype order by [id] desc", parameters, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获取用户来源统计
        /// </summary>
        /// <param name="userid">アカウント</param>
        /// <param name="state">状态0/1</param>
        /// <param name="retypes">类型</param>
        /// <param name="houtype">给后台查询类型:0综合(已领取/1)/1直接进入公海(0)/2跟进2天及以上</param>
        /// <returns></returns>
        public static int usercustoms(int userid, int state, int retypes, int houtype)
        {
            // The parameter set is identical to the paged overload above, so both queries see the
            // same rows.
            DbParameter[] parameters = { 
				DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
                DbHelper.MakeInParam("@state",SqlDbType.Int,4,state),
                DbHelper.MakeInParam("@retypes",SqlDbType.Int,4,retypes),
                DbHelper.MakeInParam("@houtype",SqlDbType.Int,4,houtype)};
            // Uses exactly the filter of the paged list above, so this is the total that list
            // pages through. For example, 45 matching rows at pagesize 20 fill three pages, and
            // the last page holds 5.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_userid]=@userid and [custom_retypes]=@retypes and [custom_houtype]=@houtype", parameters);
        }
        /// <summary>
        /// 获取已经被分配的用户
        /// </summary>
        /// <param name="userid">アカウント</param>
        /// <param name="retypes">类型</param>
        /// <param name="houtype">给后台查询类型:0综合/2跟进2天及以上/1无人进入无人领取</param>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable usercustomy(int userid, int retypes, int houtype, int currentpage, int pagesize)
        {
            // Unlike usercustoms, no custom_state condition is applied here, so rows of every
            // state are included.
            DbParameter[] parameters = { 
				DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
                DbHelper.MakeInParam("@retypes",SqlDbType.Int,4,retypes),
                DbHelper.MakeInParam("@houtype",SqlDbType.Int,4,houtype)};
            // Paged list for the userid, retypes and houtype combination, highest id first, across
            // all states.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_userid]=@userid and [custom_retypes]=@retypes and [custom_houtype]=@houtype order by [id] desc", parameters, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获取已经被分配的用户
        /// </summary>
        /// <param name="userid">アカウント</param>
        /// <param name="retypes">类型</param>
        /// <param name="houtype">给后台查询类型:0综合/2跟进2天及以上/1无人进入无人领取</param>
        /// <returns></returns>
        public static int usercustomy(int userid, int retypes, int houtype)
        {
            // The parameters match the paged list above, so this count covers the same rows.
            DbParameter[] parameters = { 
				DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
                DbHelper.MakeInParam("@retypes",SqlDbType.Int,4,retypes),
                DbHelper.MakeInParam("@houtype",SqlDbType.Int,4,houtype)};
            // Returns the total over all states for this userid, retypes and houtype combination.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_userid]=@userid and [custom_retypes]=@retypes and [custom_houtype]=@houtype", parameters);
        }
        /// <summary>
        /// 获取已经被分配的用户
        /// </summary>
        /// <param name="userid">アカウント</param>
        /// <param name="retypes">类型</param>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable usercustomy(int userid, int retypes, int currentpage, int pagesize)
        {
            // Drops both the state and houtype filters, leaving only the owner and retypes.
            DbParameter[] parameters = { 
				DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
                DbHelper.MakeInParam("@retypes",SqlDbType.Int,4,retypes)};
            // Broadest per-user list: every row of the user with that retypes value, whatever its
            // state or houtype.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_userid]=@userid and [custom_retypes]=@retypes order by [id] desc", parameters, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获取已经被分配的用户
        /// </summary>
        /// <param name="userid">アカウント</param>
        /// <param name="retypes">类型</param>
        /// <returns></returns>
        public static int usercustomy(int userid, int retypes)
        {
            // Same two parameters as the list above.
            DbParameter[] parameters = { 
				DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
                DbHelper.MakeInParam("@retypes",SqlDbType.Int,4,retypes)};
            // Count partner of the two-filter list. Its condition is a subset of the
            // houtype-filtered one, so for the same userid and retypes it is never smaller than
            // usercustomy(userid, retypes, houtype).
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_userid]=@userid and [custom_retypes]=@retypes", parameters);
        }

        /// <summary>
        /// 获取本月刚被录入的客户量
        /// </summary>
        /// <returns></returns>
        public static int pricecustom()
        {
            // Takes no parameters because state, houtype and retypes are fixed at 0 in the text.
            // DateDiff(Month, ...) counts the month boundaries crossed, so <1 keeps rows whose
            // custom_times falls in the current calendar month. A row stamped on the last day of a
            // month drops out the next day. Rows with a later custom_times give a negative
            // difference and are kept as well.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_state]=0 and [custom_houtype]=0 and [custom_retypes]=0 and DateDiff(Month,[custom_times],getdate())<1");
        }
        /// <summary>
        /// 获取本月刚被录入的客户量
        /// </summary>
        /// <param name="starprice">开始预算</param>
        /// <param name="endprice">结束预算</param>
        /// <returns></returns>
        public static int pricecustom(int starprice, int endprice)
        {
            // Both bounds are Int parameters, so the budget range is in whole numbers.
            DbParameter[] parameters = { 
				DbHelper.MakeInParam("@starprice",SqlDbType.Int,4,starprice),
                DbHelper.MakeInParam("@endprice",SqlDbType.Int,4,endprice)};
            // The range is inclusive at both ends through >= and <=. With starprice 1000 and
            // endprice 5000, rows priced exactly 1000 and exactly 5000 both count. If starprice is
            // above endprice, no row can match and the result is 0. The other conditions repeat
            // the fixed zeros and the current-month window of pricecustom().
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_price]>=@starprice and [custom_price]<=@endprice and [custom_state]=0 and [custom_retypes]=0 and [custom_houtype]=0 and DateDiff(Month,[custom_times],getdate())<1", parameters);
        }

        /// <summary>
        /// 查询用户(只列公海)
        /// </summary>
        /// <param name="newsql">sql扩展</param>
        /// <param name="states">状态0/1</param>
        /// <param name="retypes">部门</param>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable saechcustom(string newsql, int states, int retypes, int currentpage, int pagesize)
        {
            // states and retypes are ints turned into text by concatenation, and newsql is
            // inserted verbatim between them and the order by. newsql must therefore be a complete
            // condition starting with a connector, such as " and [custom_price]>0", for the text
            // to stay valid SQL. This Getsealist overload takes no parameter array.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_state]=" + states + " and [custom_retypes]=" + retypes + " " + newsql + " order by [id] desc", currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 查询用户(只列公海)
        /// </summary>
        /// <param name="newsql">sql扩展</param>
        /// <param name="states">状态0/1</param>
        /// <param name="retypes">部门</param>
        /// <returns></returns>
        public static int saechcustom(string newsql, int states, int retypes)
        {
            // Must receive the same newsql as the paged call for its count to match that list. The
            // trailing empty string adds nothing to the text.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_state]=" + states + " and [custom_retypes]=" + retypes + " " + newsql + "");
        }
        /// <summary>
        /// 查询用户
        /// </summary>
        /// <param name="newsql">sql扩展</param>
        /// <param name="states">状态0/1</param>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable saechcustom(string newsql, int states, int currentpage, int pagesize)
        {
            // Same pattern without the retypes filter: custom_state is the only fixed condition
            // and newsql supplies the rest.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_state]=" + states + " " + newsql + " order by [id] desc", currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 查询客户
        /// </summary>
        /// <param name="newsql">sql扩展</param>
        /// <param name="states">状态0/1</param>
        /// <returns></returns>
        public static int saechcustom(string newsql, int states)
        {
            // Count partner of the list above, built from the same text minus the order by.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_state]=" + states + " " + newsql + "");
        }

        /// <summary>
        /// 查询客户
        /// </summary>
        /// <param name="tel">手机号码or电话号码</param>
        /// <returns></returns>
        public static int telcustom(string tel)
        {
            // The value is wrapped in % on both sides, so LIKE matches tel anywhere inside
            // custom_contact. For tel "123", a contact holding "Tel 0123456" matches. Any % or _
            // inside tel also act as LIKE wildcards.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@tel",SqlDbType.VarChar,50,"%" + tel + "%")};
            // Only state 0 rows are counted, so a number found only on rows of other states adds
            // nothing to the result.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_contact] like @tel and [custom_state]=0", parameters);
        }

        /// <summary>
        /// 获取本月客户量
        /// </summary>
        /// <param name="source">来源</param>
        /// <returns></returns>
        public static int sourcustom(string source)
        {
            // The source is compared by exact equality, not LIKE.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@source",SqlDbType.VarChar,50,source)};
            // Same fixed zeros and current-month DateDiff window as pricecustom(), narrowed to one
            // custom_source value.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_source]=@source and [custom_state]=0 and [custom_houtype]=0 and [custom_retypes]=0 and DateDiff(Month,[custom_times],getdate())<1", parameters);
        }

        /// <summary>
        /// 提醒跟进的客户
        /// </summary>
        /// <returns></returns>
        public static DataTable remcustom()
        {
            // Formatting DateTime.Now as yyyy-MM-dd and parsing it back drops the time of day,
            // leaving midnight today on the server's local clock. The query compares
            // follow_remindtime to that value by equality, so only remind times stored at exactly
            // midnight today match.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@times",SqlDbType.DateTime,8,DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd")))};
            // The correlated subquery ties follow rows to each customer through follow_viewid =
            // custom.[id]. It keeps customers with at least one reminder due today whose remind
            // time differs from its follow_times. Only state 0 customers qualify, and top 4 with
            // order by custom_folltimes desc returns at most four, highest custom_folltimes first.
            // No page arguments are passed, so the result comes back in one table.
            return DbHelper.Getsealist("select top 4 * from [" + Utils.prefix + "custom] where (select count(*) from [" + Utils.prefix + "follow] where [follow_remindtime]<>[follow_times] and [follow_remindtime]=@times and [follow_viewid]=[" + Utils.prefix + "custom].[id])>0 and [custom_state]=0 order by [custom_folltimes] desc", parameters).Tables[0];
        }

        /// <summary>
        /// 获取指定的客户资料
        /// </summary>
        /// <param name="artid">编号</param>
        /// <returns></returns>
        public static DataTable idcustom(int artid)
        {
            // Single-record lookup by the [id] column.
            DbParameter[] parameters = { 
				DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};
            // Returns a table rather than a row. It is empty when no row has that id, so callers
            // should check Rows.Count before reading a row.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [id]=@artid", parameters).Tables[0];
        }

        /// <summary>
        /// 任意配置
        /// </summary>
        /// <returns></returns>
        public static DataTable allconfig()
        {
            // No filter and no paging: every config row is returned, highest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "config] order by [id] desc").Tables[0];
        }

        /// <summary>
        /// 获取用户的跟进资料
        /// </summary>
        /// <param name="userid">アカウント</param>
        /// <returns></returns>
        public static DataTable userfollow(int userid)
        {
            // The value named userid is matched against follow_viewid, the same column remcustom
            // links to custom.[id].
            DbParameter[] parameters = { 
				DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid)};
            // Returns all follow rows for that follow_viewid, highest id first, without paging.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "follow] where [follow_viewid]=@userid order by [id] desc", parameters).Tables[0];
        }

        #endregion

        #region 信息管理

        /// <summary>
        /// 获取所有副本
        /// </summary>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable allnewsli(int currentpage, int pagesize)
        {
            // Paged list over the whole newsli table, with no filter.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "newsli] order by [id] desc", currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获取所有副本
        /// </summary>
        /// <returns></returns>
        public static int allnewsli()
        {
            // Unfiltered newsli total, matching what allnewsli pages through.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "newsli]");
        }

        /// <summary>
        /// 获取指定的副本资料
        /// </summary>
        /// <param name="artid">编号</param>
        /// <returns></returns>
        public static DataTable idnewsli(int artid)
        {
            // Lookup of one newsli row by id.
            DbParameter[] parameters = { 
				DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};
            // The table is empty when the id does not exist.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "newsli] where [id]=@artid", parameters).Tables[0];
        }

        #endregion 信息管理

        #region 文章管理

        /// <summary>
        /// 获取所有文章
        /// </summary>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable allnewart(int currentpage, int pagesize)
        {
            // Paged list over every newart row, highest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "newart] order by [id] desc", currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获取所有文章
        /// </summary>
        /// <returns></returns>
        public static int allnewart()
        {
            // Unfiltered newart total for allnewart paging.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "newart]");
        }
        /// <summary>
        /// 获取指定类型的文章
        /// </summary>
        /// <param name="types">类型</param>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable newartype(int types, int currentpage, int pagesize)
        {
            // types is an Int parameter compared with news_type.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@types",SqlDbType.Int,4,types)};
            // Paged rows of one news_type, highest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "newart] where [news_type]=@types order by [id] desc", parameters, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获取指定类型的文章
        /// </summary>
        /// <param name="types">类型</param>
        /// <returns></returns>
        public static int newartype(int types)
        {
            // Same single parameter as the paged list above.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@types",SqlDbType.Int,4,types)};
            // Count partner of the paged type list.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "newart] where [news_type]=@types", parameters);
        }

        /// <summary>
        /// 搜索文章
        /// </summary>
        /// <param name="sqlstrs">扩展sql</param>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable seanewart(string sqlstrs, int currentpage, int pagesize)
        {
            // The constant [id]>0 gives the WHERE clause a first condition, so sqlstrs can always
            // begin with "and". For sqlstrs " and [news_type]=3", the text becomes where [id]>0
            // and [news_type]=3 order by [id] desc. Rows with an id of 0 or below are never
            // returned.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "newart] where [id]>0 " + sqlstrs + " order by [id] desc", currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 搜索文章
        /// </summary>
        /// <param name="sqlstrs">扩展sql</param>
        /// <returns></returns>
        public static int seanewart(string sqlstrs)
        {
            // Must be called with the same sqlstrs as the paged search for its count to match that
            // list.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "newart] where [id]>0 " + sqlstrs + "");
        }

        /// <summary>
        /// 会员中心的信息
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="userid">アカウント</param>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable mynewart(string title, int userid, int currentpage, int pagesize)
        {
            // The title is a VarChar parameter of size 50, and userid is an Int.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@title",SqlDbType.VarChar,50,title),
                DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid)};
            // news_title is matched by equality, not LIKE. Only rows whose title equals the
            // argument exactly and whose news_userid matches are listed, paged and highest id
            // first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "newart] where [news_title]=@title and [news_userid]=@userid order by [id] desc", parameters, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// 获取指定的内容页资料
        /// </summary>
        /// <param name="artid">编号</param>
        /// <returns></returns>
        public static DataTable idnewart(int artid)
        {
            // Lookup of one newart row by id.
            DbParameter[] parameters = { 
				DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};
            // The table is empty when no article has this id.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "newart] where [id]=@artid", parameters).Tables[0];
        }

        #endregion 文章管理

        #region 分店管理

        /// <summary>
        /// 获取所有分店
        /// </summary>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable allguests(int currentpage, int pagesize)
        {
            // Paged list of every guests row, highest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "guests] order by [id] desc", currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获取所有分店
        /// </summary>
        /// <returns></returns>
        public static int allguests()
        {
            // Unfiltered guests total for allguests paging.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "guests]");
        }
        /// <summary>
        /// 获取指定类型的分店
        /// </summary>
        /// <param name="types">类型</param>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable guestype(string types, int currentpage, int pagesize)
        {
            // Unlike newartype, the type here is a VarChar string of size 50, because guest_type
            // is compared as text.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@types",SqlDbType.VarChar,50,types)};
            // Paged rows whose guest_type equals the string exactly.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "guests] where [guest_type]=@types order by [id] desc", parameters, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获取指定类型的分店
        /// </summary>
        /// <param name="types">类型</param>
        /// <returns></returns>
        public static int guestype(string types)
        {
            // Same string parameter as the list above.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@types",SqlDbType.VarChar,50,types)};
            // Count partner of the guestype list.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "guests] where [guest_type]=@types", parameters);
        }

        /// <summary>
        /// 点击单个分店
        /// </summary>
        /// <param name="artid">分店ID</param>
        /// <returns></returns>
        public static DataTable idguests(int artid)
        {
            // Lookup of one guests row by id.
            DbParameter[] parameters = { 
				DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};
            // The table is empty if the id is unknown.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "guests] where [id]=@artid", parameters).Tables[0];
        }

        #endregion 分店管理

        #region 方案管理

        /// <summary>
        /// 任意方案
        /// </summary>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable allcommen(int currentpage, int pagesize)
        {
            // Paged list over the whole commen table, highest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "commen] order by [id] desc", currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 任意方案
        /// </summary>
        /// <returns></returns>
        public static int allcommen()
        {
            // Unfiltered commen total for allcommen paging.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "commen]");
        }
        /// <summary>
        /// 获取指定类型的方案
        /// </summary>
        /// <param name="types">类型</param>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable commentype(int types, int currentpage, int pagesize)
        {
            // Int type filter on commen_type.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@types",SqlDbType.Int,4,types)};
            // Paged commen rows of one type, across every commen_house.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "commen] where [commen_type]=@types order by [id] desc", parameters, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获取指定类型的方案
        /// </summary>
        /// <param name="types">类型</param>
        /// <returns></returns>
        public static int commentype(int types)
        {
            // Same parameter as the list above.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@types",SqlDbType.Int,4,types)};
            // Count partner of the type list. It includes rows of every commen_house.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "commen] where [commen_type]=@types", parameters);
        }
        /// <summary>
        /// 防灌水
        /// </summary>
        /// <param name="userid">アカウント</param>
        /// <param name="artid">ID</param>
        /// <param name="types">类型</param>
        /// <param name="what">IPor内容页</param>
        /// <returns></returns>
        public static int commentel(int userid, int artid, int types, string what)
        {
            // The value passed as artid is matched to commen_house, userid to commen_useid, types
            // to commen_type and what to commen_what.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
                DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid),
                DbHelper.MakeInParam("@types",SqlDbType.Int,4,types),
                DbHelper.MakeInParam("@what",SqlDbType.VarChar,50,what)};
            // Returns how many matching rows the same user added today. DateDiff(day, ...) counts
            // midnight boundaries, so <1 keeps only rows stamped today. A row written at 23:59
            // stops counting one minute later, after midnight. A caller can compare the result
            // with 0 or a limit to refuse a repeat.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "commen] where [commen_useid]=@userid and [commen_type]=@types and [commen_house]=@artid and [commen_what]=@what and DateDiff(day,[commen_times],getdate())<1", parameters);
        }
        /// <summary>
        /// 获取指定类型和归属的方案
        /// </summary>
        /// <param name="types">类型</param>
        /// <param name="houseid">归属</param>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable commentype(int types, int houseid, int currentpage, int pagesize)
        {
            // Adds a commen_house filter to the type filter.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@types",SqlDbType.Int,4,types),
                DbHelper.MakeInParam("@houseid",SqlDbType.Int,4,houseid)};
            // Paged rows for one type within one house, highest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "commen] where [commen_type]=@types and [commen_house]=@houseid order by [id] desc", parameters, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获取指定类型和归属的方案
        /// </summary>
        /// <param name="types">类型</param>
        /// <param name="houseid">归属</param>
        /// <returns></returns>
        public static int commentype(int types, int houseid)
        {
            // Same two parameters as the list above.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@types",SqlDbType.Int,4,types),
                DbHelper.MakeInParam("@houseid",SqlDbType.Int,4,houseid)};
            // Count partner of the type-and-house list. It is never larger than commentype(types)
            // for the same type.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "commen] where [commen_type]=@types and [commen_house]=@houseid", parameters);
        }

        /// <summary>
        /// 获取指定的方案
        /// </summary>
        /// <param name="artid">编号</param>
        /// <returns></returns>
        public static DataTable idcommen(int artid)
        {
            // Lookup of one commen row by id.
            DbParameter[] parameters = { 
				DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};
            // The table is empty if no row has that id.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "commen] where [id]=@artid", parameters).Tables[0];
        }

        #endregion 方案管理

        #region 流水查看

        /// <summary>
        /// 所有流水
        /// </summary>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable allturnov(int currentpage, int pagesize)
        {
            // Paged list over the whole turnov table, highest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "turnov] order by [id] desc", currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 所有流水
        /// </summary>
        /// <returns></returns>
        public static int allturnov()
        {
            // Unfiltered turnov total for allturnov paging.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "turnov]");
        }
        /// <summary>
        /// 获取类型所有流水
        /// </summary>
        /// <param name="houtype">0前往点评签约,1退赠点评流水,2会员卡销售流水,3VIP卡签约,4VIP卡流水,5超级VIP卡签约,6超级VIP卡流水,7会员卡分期签约签约,8会员卡分期签约流水,9分期签约,11自增返现,12异常退赠自增返现,13销售提成,14流水,15销售签约,16级别ID升级</param>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable houturnov(int houtype, int currentpage, int pagesize)
        {
            // Filters on the int column turnov_houtype, which is separate from the string column
            // turnov_types used by turnovtypes.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@houtype",SqlDbType.Int,4,houtype)};
            // Paged rows of one houtype value, highest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "turnov] where [turnov_houtype]=@houtype order by [id] desc", parameters, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获取类型所有流水
        /// </summary>
        /// <param name="houtype">0前往点评签约,1退赠点评流水,2会员卡销售流水,3VIP卡签约,4VIP卡流水,5超级VIP卡签约,6超级VIP卡流水,7会员卡分期签约签约,8会员卡分期签约流水,9分期签约,11自增返现,12异常退赠自增返现,13销售提成,14流水,15销售签约,16级别ID升级</param>
        /// <returns></returns>
        public static int houturnov(int houtype)
        {
            // Same parameter as the paged list above.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@houtype",SqlDbType.Int,4,houtype)};
            // Count partner of houturnov paging.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "turnov] where [turnov_houtype]=@houtype", parameters);
        }
        /// <summary>
        /// 获取所有状态流水
        /// </summary>
        /// <param name="status">状态0未审核/1审核</param>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable statusturnov(int status, int currentpage, int pagesize)
        {
            // Int filter on turnov_status.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@status",SqlDbType.Int,4,status)};
            // Paged rows of one status value, highest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "turnov] where [turnov_status]=@status order by [id] desc", parameters, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获取所有状态流水
        /// </summary>
        /// <param name="status">状态0未审核/1审核</param>
        /// <returns></returns>
        public static int statusturnov(int status)
        {
            // Same parameter as the list above.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@status",SqlDbType.Int,4,status)};
            // Count partner of statusturnov paging.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "turnov] where [turnov_status]=@status", parameters);
        }
        /// <summary>
        /// 所有流水类型
        /// </summary>
        /// <param name="types">类型</param>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable turnovtypes(string types, int currentpage, int pagesize)
        {
            // Here types is a VarChar string of size 50, compared with turnov_types as text.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@types",SqlDbType.VarChar,50,types)};
            // Paged rows whose turnov_types equals the string exactly.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "turnov] where [turnov_types]=@types order by [id] desc", parameters, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 所有流水类型
        /// </summary>
        /// <param name="types">类型</param>
        /// <returns></returns>
        public static int turnovtypes(string types)
        {
            // Same string parameter as the list above.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@types",SqlDbType.VarChar,50,types)};
            // Count partner of the string type list.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "turnov] where [turnov_types]=@types", parameters);
        }

        /// <summary>
        /// 个人所有流水
        /// </summary>
        /// <param name="userid">アカウント</param>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable userturnov(int userid, int currentpage, int pagesize)
        {
            // The user is matched on turnov_pressuser.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid)};
            // Paged rows for one turnov_pressuser, highest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "turnov] where [turnov_pressuser]=@userid order by [id] desc", parameters, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 个人所有流水
        /// </summary>
        /// <param name="userid">アカウント</param>
        /// <returns></returns>
        public static int userturnov(int userid)
        {
            // Same parameter as the list above.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid)};
            // Count partner of userturnov paging.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "turnov] where [turnov_pressuser]=@userid", parameters);
        }
        /// <summary>
        /// 获取个人类型的流水账
        /// </summary>
        /// <param name="types">类型</param>
        /// <param name="userid">アカウント</param>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable userturnovtypes(string types, int userid, int currentpage, int pagesize)
        {
            // Combines the string type with the turnov_pressuser filter.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@types",SqlDbType.VarChar,50,types),
                DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid)};
            // Both conditions must hold, so this is a subset of userturnov for the same user.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "turnov] where [turnov_types]=@types and [turnov_pressuser]=@userid order by [id] desc", parameters, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获取个人类型的流水账
        /// </summary>
        /// <param name="types">类型</param>
        /// <param name="userid">アカウント</param>
        /// <returns></returns>
        public static int userturnovtypes(string types, int userid)
        {
            // Same two parameters as the list above.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@types",SqlDbType.VarChar,50,types),
                DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid)};
            // Count partner of userturnovtypes. It never exceeds userturnov(userid).
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "turnov] where [turnov_types]=@types and [turnov_pressuser]=@userid", parameters);
        }
        /// <summary>
        /// 获取个人类型的流水账
        /// </summary>
        /// <param name="houtype">0前往点评签约,1退赠点评流水,2会员卡销售流水,3VIP卡签约,4VIP卡流水,5超级VIP卡签约,6超级VIP卡流水,7会员卡分期签约签约,8会员卡分期签约流水,9分期签约,11自增返现,12异常退赠自增返现,13销售提成,14流水,15销售签约,16级别ID升级</param>
        /// <param name="userid">アカウント</param>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable userturnovhou(int houtype, int userid, int currentpage, int pagesize)
        {
            // Combines the int houtype with the turnov_pressuser filter.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@houtype",SqlDbType.Int,4,houtype),
                DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid)};
            // Paged rows matching both turnov_houtype and turnov_pressuser, highest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "turnov] where [turnov_houtype]=@houtype and [turnov_pressuser]=@userid order by [id] desc", parameters, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获取个人类型的流水账
        /// </summary>
        /// <param name="houtype">0前往点评签约,1退赠点评流水,2会员卡销售流水,3VIP卡签约,4VIP卡流水,5超级VIP卡签约,6超级VIP卡流水,7会员卡分期签约签约,8会员卡分期签约流水,9分期签约,11自增返现,12异常退赠自增返现,13销售提成,14流水,15销售签约,16级别ID升级</param>
        /// <param name="userid">アカウント</param>
        /// <returns></returns>
        public static int userturnovhou(int houtype, int userid)
        {
            // Same two parameters as the list above.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@houtype",SqlDbType.Int,4,houtype),
                DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid)};
            // Count partner of userturnovhou. It never exceeds userturnov(userid).
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "turnov] where [turnov_houtype]=@houtype and [turnov_pressuser]=@userid", parameters);
        }
        /// <summary>
        /// 获取个人状态的流水账
        /// </summary>
        /// <param name="status">状态0未审核/1审核</param>
        /// <param name="userid">アカウント</param>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable userturnovstatus(int status, int userid, int currentpage, int pagesize)
        {
            // Combines the status filter with the turnov_pressuser filter.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@status",SqlDbType.Int,4,status),
                DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid)};
            // Paged rows matching both turnov_status and turnov_pressuser, highest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "turnov] where [turnov_status]=@status and [turnov_pressuser]=@userid order by [id] desc", parameters, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获取个人状态的流水账
        /// </summary>
        /// <param name="status">状态0未审核/1审核</param>
        /// <param name="userid">アカウント</param>
        /// <returns></returns>
        public static int userturnovstatus(int status, int userid)
        {
            // Same two parameters as the list above.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@status",SqlDbType.Int,4,status),
                DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid)};
            // Count partner of userturnovstatus paging.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "turnov] where [turnov_status]=@status and [turnov_pressuser]=@userid", parameters);
        }

        /// <summary>
        /// 分店所有流水
        /// </summary>
        /// <param name="stores">分店</param>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable storesturnov(int stores, int currentpage, int pagesize)
        {
            // turnov_stores is compared as an Int parameter.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores)};
            // Paged rows for one turnov_stores value, highest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "turnov] where [turnov_stores]=@stores order by [id] desc", parameters, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 分店所有流水
        /// </summary>
        /// <param name="stores">分店</param>
        /// <returns></returns>
        public static int storesturnov(int stores)
        {
            // Same parameter as the list above.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores)};
            // Count partner of storesturnov paging.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "turnov] where [turnov_stores]=@stores", parameters);
        }
        /// <summary>
        /// 获取分店类型的流水账
        /// </summary>
        /// <param name="types">类型</param>
        /// <param name="stores">分店</param>
        /// <param name="currentpage">当前页</param>
        /// <param name="pagesize">分页</param>
        /// <returns></returns>
        public static DataTable storesturnovtypes(string types, int stores, int currentpage, int pagesize)
        {
            // Combines the string type with the int store filter.
            DbParameter[] parameters = {
				DbHelper.MakeInParam("@types",SqlDbType.VarChar,50,types),
                DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores)};
            // Paged rows matching both turnov_types and turnov_stores, highest id first. This is a
            // subset of storesturnov for the same store.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "turnov] where [turnov_types]=@types and [turnov_stores]=@stores order by [id] desc", parameters, currentpage, pagesize).Tables[0];
        }

        #endregion
    }
}
