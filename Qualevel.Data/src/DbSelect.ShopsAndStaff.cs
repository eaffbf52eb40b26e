/*
 * Builds SQL text over the prefixed retail, admins and custom tables and passes it to DbHelper,
 * returning either the first table of the result set or a single count. Most listings come in
 * pairs: a paged overload taking currentpage and pagesize, and a count overload with the same
 * filter, so a caller can fetch one page plus the total it needs for page numbers. Each pair must
 * keep identical where clauses or the totals stop matching the pages. Typed values go in as
 * DbParameter arrays from DbHelper.MakeInParam, while table names take Utils.prefix and some
 * filters and orderings are joined in as text. The one call between methods here is nameretail
 * asking nameadmin for staff ids.
 */
using System;
using System.Data;
using System.Data.Common;
using Qualevel.Common;

namespace Qualevel.Data
{
    /// <summary>
    /// 系统查询数据操作类
    /// </summary>
    public partial class DbSelect
    {
        #region 信息发布系统数据操作

        /// <summary>
        /// 城市查询分页
        /// </summary>
        public static DataTable cityretail(int city, int types, int currentpage, int pagesize)
        {
            // Both parameters are 4-byte ints; their names must stay identical to @city and @types
            // in the query text, or the values will not bind.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@city",SqlDbType.Int,4,city),
                DbHelper.MakeInParam("@types",SqlDbType.Int,4,types)
            };
            // Each row gains estatename and username from top-1 subqueries: estate is matched on
            // retail_nearby and admins on retail_userid, and either column is null when nothing
            // matches. Struser.orders is joined directly after "@types", so its text needs leading
            // whitespace or it runs into the parameter name.
            return DbHelper.Getsealist("select [id],[retail_title],[retail_address],[retail_thisno],[retail_lot],[retail_decor],[retail_propertype],[retail_pricetype],[retail_area],[retail_payme],[retail_price],[retail_floor],[retail_allfloor],[retail_userid],[retail_stores],[retail_scid],[retail_fiid],[retail_city],[retail_bay],[retail_intodeep],[retail_business],[retail_rentmoney],[retail_rentype],[retail_commer],[retail_mortgage],[retail_status],[retail_times],[retail_reftimes],(select top 1 [estate_name] from ["
                + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "retail].[retail_nearby]) as estatename,(select top 1 [myadm_myname] from ["
                + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "retail].[retail_userid]) as username from [" + Utils.prefix + "retail] where [retail_city]=@city and [retail_type]=@types" + Struser.orders, have, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 城市记录条数
        /// </summary>
        public static int cityretail(int city, int types)
        {
            // Count overload for the paged query above; it keeps the same city and type filter but
            // has no ordering, since a count does not need one.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@city",SqlDbType.Int,4,city),
                DbHelper.MakeInParam("@types",SqlDbType.Int,4,types)
            };
            // Any change to the filter in the paged cityretail must be repeated here, or the page
            // total will not match the pages.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "retail] where [retail_city]=@city and [retail_type]=@types", have);
        }
        /// <summary>
        /// 门店记录条数
        /// </summary>
        public static int retailstores(int stores)
        {
            // Unlike cityretail, there is no retail_type filter here, so the count spans every
            // type in the store.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores)
            };
            // Returns the number of retail rows whose retail_stores equals the given value; zero
            // when none match.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "retail] where [retail_stores]=@stores", have);
        }
        /// <summary>
        /// 城市记录条数
        /// </summary>
        public static int retailcity(int city)
        {
            // Counts across every retail_type for the city, so the result can exceed
            // cityretail(city, types) for any single type.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@city",SqlDbType.Int,4,city)
            };
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "retail] where [retail_city]=@city", have);
        }
        /// <summary>
        /// 用户姓名记录条数
        /// </summary>
        public static int nameretail(string name)
        {
            // Accumulates one " [retail_userid]=N or" fragment per staff row, which are later
            // joined into a single where clause.
            string sqlstr = "";
            // nameadmin matches myadm_myname exactly, so every staff row sharing that display name
            // contributes its id to the filter.
            DataTable myadm = DbSelect.nameadmin(name);
            foreach (DataRow item in myadm.Rows)
            {
                // Example: matching ids 7 and 12 give " [retail_userid]=7 or [retail_userid]=12
                // or"; each id passes through Utils.Maths before it is joined.
                sqlstr += " [retail_userid]=" + Utils.Maths(item["id"].ToString()) + " or";
            }
            // sqlstr stays empty when no staff row matched the name, which selects the unfiltered
            // branch below.
            if (!Utils.isNull(sqlstr))
            {
                // Remove(Length - 2) cuts the trailing "or", so the example ends as "...
                // [retail_userid]=12 " and forms a valid or-chain.
                return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "retail] where " + sqlstr.Remove(sqlstr.Length - 2) + "");
            }
            else
            {
                // With no matching staff, the count covers the whole retail table rather than
                // returning zero.
                return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "retail]");
            }
        }
        /// <summary>
        /// Paged search where newsql is joined right after the retail_type test, so it must start
        /// with a space and a connector such as "and ...". The types value is written into the text
        /// as a number, and Struser.orders follows newsql.
        /// </summary>
        public static DataTable saechretail(string newsql, int types, int currentpage, int pagesize)
        {
            // Same column list and estate/admins subqueries as the paged cityretail, but nothing
            // is passed as a parameter; every value is already part of the query text.
            return DbHelper.Getsealist("select [id],[retail_title],[retail_address],[retail_thisno],[retail_lot],[retail_decor],[retail_propertype],[retail_pricetype],[retail_area],[retail_payme],[retail_price],[retail_floor],[retail_allfloor],[retail_userid],[retail_stores],[retail_scid],[retail_fiid],[retail_city],[retail_bay],[retail_intodeep],[retail_business],[retail_rentmoney],[retail_rentype],[retail_commer],[retail_mortgage],[retail_status],[retail_times],[retail_reftimes],(select top 1 [estate_name] from ["
            + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "retail].[retail_nearby]) as estatename,(select top 1 [myadm_myname] from ["
            + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "retail].[retail_userid]) as username from [" + Utils.prefix + "retail] where [retail_type]=" + types + " " + newsql + Struser.orders, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// 查询记录条数
        /// </summary>
        public static int saechretail(string newsql, int types)
        {
            // Count counterpart of the paged saechretail; it must receive the same newsql so the
            // total matches the pages.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "retail] where [retail_type]=" + types + " " + newsql + "");
        }

        /// <summary>
        /// 拼音查询
        /// </summary>
        public static DataTable PYretail(string pinyin, int types)
        {
            // The pattern is wrapped as %pinyin% so LIKE matches anywhere in the column. Any % or
            // _ in the input also acts as a wildcard, and the two added characters count toward
            // the 200-character size.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@pinyin",SqlDbType.NVarChar,200,"%" + pinyin + "%")
            };
            // One parameter serves all three LIKE tests: full pinyin, pinyin abbreviation and
            // address. There is no paging, so every match comes back in one table, sorted by
            // Struser.orders.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "retail] where [retail_type]=" + types + " and ([retail_pinyin] like @pinyin or [retail_pinyinabb] like @pinyin or [retail_address] like @pinyin)" + Struser.orders, have).Tables[0];
        }
        /// <summary>
        /// 区域新盘查询
        /// </summary>
        public static DataTable domretail(int currentpage, int pagesize)
        {
            // Rows of type 1 or 4 with retail_userid 0 and retail_city zero or negative, highest
            // id first; this ordering is fixed and does not use Struser.orders.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "retail] where ([retail_type]=1 or [retail_type]=4) and [retail_userid]=0 and [retail_city]<=0 order by [id] desc", currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 区域新盘记录条数
        /// </summary>
        public static int domretail()
        {
            // Count counterpart of the paged domretail; the two filters must stay in step.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "retail] where ([retail_type]=1 or [retail_type]=4) and [retail_userid]=0 and [retail_city]<=0");
        }
        /// <summary>
        /// 查询商铺表
        /// </summary>
        /// <param name="artid">表ID</param>
        public static DataTable idretail(int artid)
        {
            // artid is the row id to load.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)
            };
            // Returns every column of the matching row. The table is empty when no id matches, so
            // callers should check Rows.Count before reading row 0.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "retail] where [id]=@artid", have).Tables[0];
        }
        #endregion
        #region 用户系统数据操作

        /// <summary>
        /// 用户查询分页
        /// </summary>
        public static DataTable allstate(int currentpage, int pagesize)
        {
            // Lists staff whose myadm_state is 3 or 0, sorted by myadm_stores ascending and then
            // id descending. Only display fields are selected, with no password or permission
            // columns.
            return DbHelper.Getsealist("select [id],[myadm_username],[myadm_myname],[myadm_tel],[myadm_pic],[myadm_detail],[myadm_state],[myadm_stores] from [" + Utils.prefix + "admins] where [myadm_state]=3 or [myadm_state]=0 order by [myadm_stores],[id] desc", currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 用户记录条数
        /// </summary>
        public static int allstate()
        {
            // Count counterpart with the same state 3 or 0 filter.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "admins] where [myadm_state]=3 or [myadm_state]=0");
        }
        /// <summary>
        /// 用户查询分页
        /// </summary>
        public static DataTable alladmin(int currentpage, int pagesize)
        {
            // Lists staff in every state, sorted by state, store and id, each in descending order,
            // so higher state values come first.
            return DbHelper.Getsealist("select [id],[myadm_myname],[myadm_tel],[myadm_position],[myadm_stores],[myadm_task],[myadm_permis],[myadm_filmer],[myadm_city],[myadm_state],[myadm_userid],[myadm_times] from [" + Utils.prefix + "admins] order by [myadm_state] desc, [myadm_stores] desc, [id] desc", currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 用户记录条数
        /// </summary>
        public static int alladmin()
        {
            // Counts every admins row, in any state.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "admins]");
        }
        /// <summary>
        /// 用户查询分页
        /// </summary>
        public static DataTable alladmin(int state, int currentpage, int pagesize)
        {
            // Single int parameter for the state filter, shared in form with the count overload
            // below.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@state",SqlDbType.Int,4,state)
            };
            // Same columns as the unfiltered alladmin, limited to one myadm_state value and sorted
            // by store descending and then id descending.
            return DbHelper.Getsealist("select [id],[myadm_myname],[myadm_tel],[myadm_position],[myadm_stores],[myadm_task],[myadm_permis],[myadm_filmer],[myadm_city],[myadm_state],[myadm_userid],[myadm_times] from [" + Utils.prefix + "admins] where [myadm_state]=@state order by [myadm_stores] desc,[id] desc", have, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 用户记录条数
        /// </summary>
        public static int alladmin(int state)
        {
            // Count counterpart; its where clause must stay the same as the paged overload above.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@state",SqlDbType.Int,4,state)
            };
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "admins] where [myadm_state]=@state ", have);
        }
        /// <summary>
        /// 用户查询分页
        /// </summary>
        public static DataTable cityadmin(int city, int state, int currentpage, int pagesize)
        {
            // The array order is state then city, while the text names @state first and @city
            // second; both names must stay as written.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@state",SqlDbType.Int,4,state),
                DbHelper.MakeInParam("@city",SqlDbType.Int,4,city)
            };
            // Filters on a single state and myadm_city, with the newest id first.
            return DbHelper.Getsealist("select [id],[myadm_myname],[myadm_tel],[myadm_position],[myadm_stores],[myadm_task],[myadm_permis],[myadm_filmer],[myadm_city],[myadm_state],[myadm_userid],[myadm_times] from [" + Utils.prefix + "admins] where [myadm_state]=@state and [myadm_city]=@city order by [id] desc", have, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 用户记录条数
        /// </summary>
        public static int cityadmin(int city, int state)
        {
            // Builds the same two parameters as the paged cityadmin so the count uses an identical
            // filter.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@state",SqlDbType.Int,4,state),
                DbHelper.MakeInParam("@city",SqlDbType.Int,4,city)
            };
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "admins] where [myadm_state]=@state and [myadm_city]=@city", have);
        }
        /// <summary>
        /// 用户查询分页
        /// </summary>
        public static DataTable filmadmin(int film, int state, int currentpage, int pagesize)
        {
            // The film value filters on the myadm_film column; the select list shows myadm_filmer.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@state",SqlDbType.Int,4,state),
                DbHelper.MakeInParam("@film",SqlDbType.Int,4,film)
            };
            // Paged list for one state and one myadm_film value, highest id first.
            return DbHelper.Getsealist("select [id],[myadm_myname],[myadm_tel],[myadm_position],[myadm_stores],[myadm_task],[myadm_permis],[myadm_filmer],[myadm_city],[myadm_state],[myadm_userid],[myadm_times] from [" + Utils.prefix + "admins] where [myadm_state]=@state and [myadm_film]=@film order by [id] desc", have, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 用户记录条数
        /// </summary>
        public static int filmadmin(int film, int state)
        {
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@state",SqlDbType.Int,4,state),
                DbHelper.MakeInParam("@film",SqlDbType.Int,4,film)
            };
            // Count counterpart with the same state and film filter.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "admins] where [myadm_state]=@state and [myadm_film]=@film", have);
        }
        /// <summary>
        /// 用户查询分页
        /// </summary>
        public static DataTable storesadmin(int stores, int currentpage, int pagesize)
        {
            // This overload fixes the state test at 0 or 3; the four-argument storesadmin takes an
            // explicit state instead.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores)
            };
            // Lists staff of one store in state 0 or 3, highest id first.
            return DbHelper.Getsealist("select [id],[myadm_myname],[myadm_tel],[myadm_position],[myadm_stores],[myadm_task],[myadm_permis],[myadm_filmer],[myadm_city],[myadm_state],[myadm_userid],[myadm_times] from [" + Utils.prefix + "admins] where ([myadm_state]=0 or [myadm_state]=3) and [myadm_stores]=@stores order by [id] desc", have, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 用户记录条数
        /// </summary>
        public static int storesadmin(int stores)
        {
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores)
            };
            // Count counterpart of the two-state store listing.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "admins] where ([myadm_state]=0 or [myadm_state]=3) and [myadm_stores]=@stores", have);
        }
        /// <summary>
        /// 用户查询分页
        /// </summary>
        public static DataTable storesadmin(int stores, int state, int currentpage, int pagesize)
        {
            // Explicit state version of the store listing; here the caller chooses the state.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@state",SqlDbType.Int,4,state),
                DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores)
            };
            // Filters on exactly one myadm_state value and one myadm_stores value, highest id
            // first.
            return DbHelper.Getsealist("select [id],[myadm_myname],[myadm_tel],[myadm_position],[myadm_stores],[myadm_task],[myadm_permis],[myadm_filmer],[myadm_city],[myadm_state],[myadm_userid],[myadm_times] from [" + Utils.prefix + "admins] where [myadm_state]=@state and [myadm_stores]=@stores order by [id] desc", have, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 用户记录条数
        /// </summary>
        public static int storesadmin(int stores, int state)
        {
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@state",SqlDbType.Int,4,state),
                DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores)
            };
            // Count counterpart; the filter must match the paged overload.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "admins] where [myadm_state]=@state and [myadm_stores]=@stores", have);
        }
        /// <summary>
        /// 职位查询
        /// </summary>
        public static int permstate(int perm)
        {
            // These three count methods share one shape: staff in state 3 or 0 with a single int
            // column equal to the argument.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@perm",SqlDbType.Int,4,perm)
            };
            // Counts staff whose myadm_permis equals perm; zero means no staff in state 3 or 0
            // hold that value.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "admins] where ([myadm_state]=3 or [myadm_state]=0) and [myadm_permis]=@perm", have);
        }
        /// <summary>
        /// 团队查询
        /// </summary>
        public static int taskstate(int task)
        {
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@task",SqlDbType.Int,4,task)
            };
            // Same pattern over myadm_task.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "admins] where ([myadm_state]=3 or [myadm_state]=0) and [myadm_task]=@task", have);
        }
        /// <summary>
        /// 职务查询
        /// </summary>
        public static int positionstate(int position)
        {
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@position",SqlDbType.Int,4,position)
            };
            // Same pattern over myadm_position.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "admins] where ([myadm_state]=3 or [myadm_state]=0) and [myadm_position]=@position", have);
        }
        /// <summary>
        /// 密码查询
        /// </summary>
        public static DataTable pwdadm(string username, string password)
        {
            // Both values are VarChar of size 50 and are compared exactly as supplied, with no
            // transformation here.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@username",SqlDbType.VarChar,50,username),
                DbHelper.MakeInParam("@password",SqlDbType.VarChar,50,password)
            };
            // Returns every column of the staff row whose login name and stored password both
            // equal the inputs; an empty table means no such row exists.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "admins] where [myadm_username]=@username and [myadm_password]=@password", have).Tables[0];
        }
        /// <summary>
        /// 用户名查询
        /// </summary>
        public static DataTable nameadm(string username)
        {
            // Looks up by login name (myadm_username), not by display name.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@username",SqlDbType.VarChar,50,username)
            };
            // The select list leaves out the password column; an empty table means the login name
            // is not in use.
            return DbHelper.Getsealist("select [id],[myadm_username],[myadm_myname],[myadm_tel],[myadm_pic],[myadm_detail],[myadm_state],[myadm_stores] from [" + Utils.prefix + "admins] where [myadm_username]=@username", have).Tables[0];
        }

        /// <summary>
        /// 分页
        /// </summary>
        public static DataTable seadmin(string sqlstr, int currentpage, int pagesize)
        {
            // sqlstr is joined after the fixed state 3 or 0 test, so it must be empty or start
            // with " and ...". Ordering matches allstate: store ascending, then id descending.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "admins] where ([myadm_state]=3 or [myadm_state]=0) " + sqlstr + " order by [myadm_stores],[id] desc", currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 记录条数
        /// </summary>
        public static int seadmin(string sqlstr)
        {
            // Count counterpart; it needs the same sqlstr as the paged seadmin.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "admins] where ([myadm_state]=3 or [myadm_state]=0) " + sqlstr + "");
        }
        /// <summary>
        /// 姓名查询
        /// </summary>
        public static DataTable nameadmin(string username)
        {
            // Despite the parameter name, the value is compared with myadm_myname, the display
            // name, and not with the login name.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@username",SqlDbType.VarChar,50,username)
            };
            // Can return several rows when display names repeat; nameretail relies on that to
            // collect every matching id.
            return DbHelper.Getsealist("select [id],[myadm_username],[myadm_myname],[myadm_tel],[myadm_pic],[myadm_detail],[myadm_state],[myadm_stores] from [" + Utils.prefix + "admins] where [myadm_myname]=@username", have).Tables[0];
        }
        /// <summary>
        /// 全部贡献度
        /// </summary>
        public static DataTable qdadmin()
        {
            // Month start is built by formatting now as the first of the current month at 00:00:01
            // and parsing it back; any moment in a month yields that month's 1st at 00:00:01.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@startime",SqlDbType.DateTime,50,DateTime.Parse(DateTime.Now.ToString("yyyy-MM-01 00:00:01")))
            };
            // For staff in state 3 or 0, counts turnov rows since the month start whose
            // turnov_pressuser is that staff id, and returns only the top row: name plus count as
            // gongxian. The subquery is repeated in the order by rather than referring to the
            // alias.
            return DbHelper.Getsealist("select top 1 [myadm_myname],(select count(*) from [" + Utils.prefix + "turnov] where [turnov_addtimes]>=@startime and [turnov_pressuser]=[" + Utils.prefix + "admins].[id]) as gongxian from [" + Utils.prefix + "admins] where [myadm_state]=3 or [myadm_state]=0 order by (select count(*) from [" + Utils.prefix + "turnov] where [turnov_addtimes]>=@startime and [turnov_pressuser]=[" + Utils.prefix + "admins].[id]) desc", have).Tables[0];
        }
        /// <summary>
        /// 个人发布排名
        /// </summary>
        public static DataTable gjadmin()
        {
            // Same month-start boundary as qdadmin, rebuilt on each call.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@startime",SqlDbType.DateTime,50,DateTime.Parse(DateTime.Now.ToString("yyyy-MM-01 00:00:01")))
            };
            // Same ranking pattern as qdadmin, counting commen rows by commen_useid since the
            // month start; only the top staff row is returned.
            return DbHelper.Getsealist("select top 1 [myadm_myname],(select count(*) from [" + Utils.prefix + "commen] where [commen_times]>=@startime and [commen_useid]=[" + Utils.prefix + "admins].[id]) as gongxian from [" + Utils.prefix + "admins] where [myadm_state]=3 or [myadm_state]=0 order by (select count(*) from [" + Utils.prefix + "commen] where [commen_times]>=@startime and [commen_useid]=[" + Utils.prefix + "admins].[id]) desc", have).Tables[0];
        }
        /// <summary>
        /// 房源发布排名
        /// </summary>
        public static DataTable sjadmin()
        {
            // Same month-start boundary as qdadmin.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@startime",SqlDbType.DateTime,50,DateTime.Parse(DateTime.Now.ToString("yyyy-MM-01 00:00:01")))
            };
            // Ranks staff by houser rows whose house_userid matches and whose house_times falls on
            // or after the month start; only the top row is returned.
            return DbHelper.Getsealist("select top 1 [myadm_myname],(select count(*) from [" + Utils.prefix + "houser] where [house_times]>=@startime and [house_userid]=[" + Utils.prefix + "admins].[id]) as gongxian from [" + Utils.prefix + "admins] where [myadm_state]=3 or [myadm_state]=0 order by (select count(*) from [" + Utils.prefix + "houser] where [house_times]>=@startime and [house_userid]=[" + Utils.prefix + "admins].[id]) desc", have).Tables[0];
        }
        /// <summary>
        /// 客源发布排名
        /// </summary>
        public static DataTable lkadmin()
        {
            // Same month-start boundary as qdadmin.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@startime",SqlDbType.DateTime,50,DateTime.Parse(DateTime.Now.ToString("yyyy-MM-01 00:00:01")))
            };
            // Ranks staff by custom rows whose custom_userid matches and whose custom_times falls
            // on or after the month start; only the top row is returned.
            return DbHelper.Getsealist("select top 1 [myadm_myname],(select count(*) from [" + Utils.prefix + "custom] where [custom_times]>=@startime and [custom_userid]=[" + Utils.prefix + "admins].[id]) as gongxian from [" + Utils.prefix + "admins] where [myadm_state]=3 or [myadm_state]=0 order by (select count(*) from [" + Utils.prefix + "custom] where [custom_times]>=@startime and [custom_userid]=[" + Utils.prefix + "admins].[id]) desc", have).Tables[0];
        }
        /// <summary>
        /// 查询用户表
        /// </summary>
        /// <param name="artid">表ID</param>
        public static DataTable idadm(int artid)
        {
            // artid is the admins row id to load.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)
            };
            // Returns every column, password included; the table is empty when no row has that id.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "admins] where [id]=@artid", have).Tables[0];
        }
        #endregion
        #region 客户系统数据操作

        /// <summary>
        /// 用户查询分页
        /// </summary>
        public static DataTable allcustom(int currentpage, int pagesize)
        {
            // Every custom row, highest id first, with no filter.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] order by [id] desc", currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 用户记录条数
        /// </summary>
        public static int allcustom()
        {
            // Count counterpart over the whole custom table.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom]");
        }
        /// <summary>
        /// 用户查询分页
        /// </summary>
        public static DataTable allcustom(int state, int currentpage, int pagesize)
        {
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@state",SqlDbType.Int,4,state)
            };
            // Limited to one custom_state value, highest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_state]=@state order by [id] desc", have, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 用户记录条数
        /// </summary>
        public static int allcustom(int state)
        {
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@state",SqlDbType.Int,4,state)
            };
            // Count counterpart with the same state filter.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_state]=@state", have);
        }

        /// <summary>
        /// 用户查询分页
        /// </summary>
        public static DataTable allcustoms(int state, int retypes, int currentpage, int pagesize)
        {
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@state",SqlDbType.Int,4,state),
                DbHelper.MakeInParam("@retypes",SqlDbType.Int,4,retypes)
            };
            // Besides state and retypes, this overload also requires custom_city greater than 0;
            // allcustomy uses the same two arguments without that city test.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_retypes]=@retypes and [custom_city]>0 order by [id] desc", have, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 用户记录条数
        /// </summary>
        public static int allcustoms(int state, int retypes)
        {
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@state",SqlDbType.Int,4,state),
                DbHelper.MakeInParam("@retypes",SqlDbType.Int,4,retypes)
            };
            // Count counterpart; it keeps the custom_city > 0 test so the total matches the paged
            // allcustoms.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_retypes]=@retypes and [custom_city]>0", have);
        }
        /// <summary>
        /// 用户查询分页
        /// </summary>
        public static DataTable allcustoms(int state, int retypes, int houtype, int currentpage, int pagesize)
        {
            // Three int parameters; the array order differs from the argument order, but each must
            // keep its @ name as used in the text.
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@state",SqlDbType.Int,4,state),
                DbHelper.MakeInParam("@houtype",SqlDbType.Int,4,houtype),
                DbHelper.MakeInParam("@retypes",SqlDbType.Int,4,retypes)
            };
            // Filters on state, retypes and houtype with no city test, highest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_retypes]=@retypes and [custom_houtype]=@houtype order by [id] desc", have, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 用户记录条数
        /// </summary>
        public static int allcustoms(int state, int retypes, int houtype)
        {
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@state",SqlDbType.Int,4,state),
                DbHelper.MakeInParam("@houtype",SqlDbType.Int,4,houtype),
                DbHelper.MakeInParam("@retypes",SqlDbType.Int,4,retypes)
            };
            // Same three conditions in a different order, which gives the same row set as the
            // paged overload.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_houtype]=@houtype and [custom_retypes]=@retypes", have);
        }
        /// <summary>
        /// 用户查询分页
        /// </summary>
        public static DataTable allcustomy(int state, int retypes, int currentpage, int pagesize)
        {
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@state",SqlDbType.Int,4,state),
                DbHelper.MakeInParam("@retypes",SqlDbType.Int,4,retypes)
            };
            // Same as the two-filter allcustoms but without custom_city > 0, so rows with a city
            // of zero or below are included.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_retypes]=@retypes order by [id] desc", have, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 用户记录条数
        /// </summary>
        public static int allcustomy(int state, int retypes)
        {
            DbParameter[] have = new DbParameter[] { 
                DbHelper.MakeInParam("@state",SqlDbType.Int,4,state),
                DbHelper.MakeInParam("@retypes",SqlDbType.Int,4,retypes)
            };
            // Count counterpart of allcustomy with no city test.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_retypes]=@retypes", have);
        }
        #endregion
    }
}
