/*
 * Builds and runs read-only SQL queries against the prefixed houser table and returns either a
 * DataTable of rows or an integer count. Most listing methods come in pairs with a count overload
 * that uses the same where clause, so a caller can fetch one page with currentpage and pagesize
 * and still get the total needed to compute the page count. Paged listings share one column list
 * and two correlated subqueries that add the estate name and the admin name. They then append the
 * shared Struser.orders text for sorting. Filter values are passed as DbHelper parameters, except
 * where a query string is assembled from rows, an int or caller text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Qualevel.Common;

namespace Qualevel.Data
{
    public partial class DbSelect
    {
        ///<summary>
        /// 获得所有房无限制
        ///</summary>
        public static DataTable allnorule()
        {
            // Returns only the id column of every house, newest id first. It passes 0 and 1 in the
            // positions where the paged methods pass currentpage and pagesize, so the row range
            // depends on how Getsealist reads those two values.
            return DbHelper.Getsealist("select [id] from [" + Utils.prefix + "houser] order by [id] desc", 0, 1).Tables[0];
        }
        ///<summary>
        /// 获得所有房无城市限制
        ///</summary>
        public static DataTable citynorule(int city)
        {
            // Same id-only query as allnorule, narrowed to one house_city value through the @city
            // parameter.
            return DbHelper.Getsealist("select [id] from [" + Utils.prefix + "houser] where [house_city]=@city order by [id] desc", new DbParameter[1] { DbHelper.MakeInParam("@city", SqlDbType.Int, 4, city) }, 0, 1).Tables[0];
        }
        ///<summary>
        /// 获得所有房无商圈限制
        ///</summary>
        public static DataTable storesnorule(int stores)
        {
            // Same id-only query as allnorule, narrowed to one house_stores value through the
            // @stores parameter.
            return DbHelper.Getsealist("select [id] from [" + Utils.prefix + "houser] where [house_stores]=@stores order by [id] desc", new DbParameter[1] { DbHelper.MakeInParam("@stores", SqlDbType.Int, 4, stores) }, 0, 1).Tables[0];
        }
        ///<summary>
        /// 获得所有房无限个人
        ///</summary>
        public static DataTable usernorule(string name, int user)
        {
            // strsql collects one house_userid test per admin row found by nameadmin; it stays
            // empty when nameadmin returns no rows.
            string strsql = "";
            // The name is resolved to admin rows first, so the house filter depends on that
            // lookup's result and not on the user argument.
            DataTable dt = nameadmin(name);
            foreach (DataRow dr in dt.Rows)
            {
                // Each row adds " [house_userid]=<id> or". For ids a and b this builds "
                // [house_userid]=a or [house_userid]=b or", and a trailing "or" is always left for
                // the next step to strip.
                strsql = strsql + " [house_userid]=" + Utils.Maths(dr["id"].ToString()) + " or";
            }
            // When admin rows were found, Remove(Length - 2) cuts the final "or" so the where
            // clause ends cleanly. When none were found, the query falls back to the user argument
            // as the single house_userid. Each branch keeps the id-only, newest-first shape and
            // the same 0 and 1 paging arguments as allnorule.
            if (!Utils.isNull(strsql))
                return DbHelper.Getsealist("select [id] from [" + Utils.prefix + "houser] where " + strsql.Remove(strsql.Length - 2) + " order by [id] desc", 0, 1).Tables[0];
            else
                return DbHelper.Getsealist("select [id] from [" + Utils.prefix + "houser] where [house_userid]=" + user + " order by [id] desc", 0, 1).Tables[0];
        }
		///<summary>
        /// 得到房源
        ///</summary>
        public static DataTable allhouser(int types, int currentpage,int pagesize)
        {
            // types 0 selects rows with house_type below 3, and any other value selects rows above
            // 2, so the two branches split the table into two groups. The estate and admin
            // subqueries use top 1 so each stays a single value. A house with no matching estate
            // or admin gets NULL in estatename or username.
            if (types == 0)
                return DbHelper.Getsealist("select [id],[house_title],[house_address],[house_thisno],[house_lot],[house_decor],[house_propertype],[house_pricetype],[house_toward],[house_proadm],[house_proice],[house_proicetype],[house_pronat],[house_area],[house_spartroom],[house_sparthall],[house_bath],[house_balcony],[house_price],[house_floor],[house_allfloor],[house_userid],[house_esid],[house_reftimes],[house_times],[house_payme],(select top 1 [estate_name] from [" + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "houser].[house_nearby]) as estatename,(select top 1 [myadm_myname] from [" + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "houser].[house_userid]) as username from [" + Utils.prefix + "houser] where [house_type]<3"+Struser.orders, currentpage, pagesize).Tables[0];
            else
               return DbHelper.Getsealist("select [id],[house_title],[house_address],[house_thisno],[house_lot],[house_decor],[house_propertype],[house_pricetype],[house_toward],[house_proadm],[house_proice],[house_proicetype],[house_pronat],[house_area],[house_spartroom],[house_sparthall],[house_bath],[house_balcony],[house_price],[house_floor],[house_allfloor],[house_userid],[house_esid],[house_reftimes],[house_times],[house_payme],(select top 1 [estate_name] from [" + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "houser].[house_nearby]) as estatename,(select top 1 [myadm_myname] from [" + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "houser].[house_userid]) as username from [" + Utils.prefix + "houser] where [house_type]>2"+Struser.orders, currentpage, pagesize).Tables[0];
        }
        //得到所有房源数量
        public static int allhouser(int types)
        {
            // Counts the same two house_type groups as the paged allhouser, so the total lines up
            // with the rows that overload returns for the same types value.
            if (types == 0)
                return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "houser] where [house_type]<3");
            else
                return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "houser] where [house_type]>2");
        }
        ///<summary>
        /// 得到房源
        ///</summary>
        public static DataTable allhouse(int types, int currentpage, int pagesize)
        {
            // Paged listing for one exact house_type, sorted by Struser.orders. Its matching total
            // is allhouse(int types).
            return DbHelper.Getsealist("select [id],[house_title],[house_address],[house_thisno],[house_lot],[house_decor],[house_propertype],[house_pricetype],[house_toward],[house_proadm],[house_proice],[house_proicetype],[house_pronat],[house_area],[house_spartroom],[house_sparthall],[house_bath],[house_balcony],[house_price],[house_floor],[house_allfloor],[house_userid],[house_esid],[house_reftimes],[house_times],[house_payme],(select top 1 [estate_name] from [" + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "houser].[house_nearby]) as estatename,(select top 1 [myadm_myname] from [" + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "houser].[house_userid]) as username from [" + Utils.prefix + "houser] where [house_type]=@types" + Struser.orders, new DbParameter[1] { DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) }, currentpage, pagesize).Tables[0];
        }
        ///<summary>
        /// 得到特推房源
        ///</summary>
        public static DataTable lickhouse(int types, int currentpage, int pagesize)
        {
            // Same columns and filter as allhouse, but it is sorted by house_click descending
            // instead of Struser.orders, so the most-clicked houses come first.
            return DbHelper.Getsealist("select [id],[house_title],[house_address],[house_thisno],[house_lot],[house_decor],[house_propertype],[house_pricetype],[house_toward],[house_proadm],[house_proice],[house_proicetype],[house_pronat],[house_area],[house_spartroom],[house_sparthall],[house_bath],[house_balcony],[house_price],[house_floor],[house_allfloor],[house_userid],[house_esid],[house_reftimes],[house_times],[house_payme],(select top 1 [estate_name] from [" + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "houser].[house_nearby]) as estatename,(select top 1 [myadm_myname] from [" + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "houser].[house_userid]) as username from [" + Utils.prefix + "houser] where [house_type]=@types order by [house_click] desc", new DbParameter[1] { DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) }, currentpage, pagesize).Tables[0];
        }
        ///<summary>
        /// 得到所有房源数量
        ///</summary>
        public static int allhouse()
        {
            // Counts every row in the table with no filter at all.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "houser]");
        }
        ///<summary>
        /// 得到所有有房源类型
        ///</summary>
        public static int allhouse(int types)
        {
            // Counts rows with one exact house_type, matching the filter used by allhouse and
            // lickhouse.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "houser] where [house_type]=@types", new DbParameter[1] { DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) });
        }
        //得到个人房源数量
        public static int namehouse(string name)
        {
            // Builds the same OR chain of house_userid tests as usernorule, from nameadmin's rows
            // for the given name.
            string strsql = "";
            DataTable dt = nameadmin(name);
            foreach (DataRow dr in dt.Rows)
            {
                strsql = strsql + " [house_userid]=" + Utils.Maths(dr["id"].ToString()) + " or";
            }
            // With matches, the trailing "or" is removed and only those admins' houses are
            // counted. With no matching admin, the count covers the whole table, unlike
            // usernorule, which falls back to a single user id.
            if (!Utils.isNull(strsql))
                return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "houser] where " + strsql.Remove(strsql.Length - 2) + "");
            else
                return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "houser]");
        }
        ///<summary>
        /// 得到用户房源
        ///</summary>
        public static DataTable userhouse(int userid, int types, int currentpage, int pagesize)
        {
            // One page of a single user's houses of one house_type. The count overload
            // userhouse(userid, types) uses the identical where clause.
            return DbHelper.Getsealist("select [id],[house_title],[house_address],[house_thisno],[house_lot],[house_decor],[house_propertype],[house_pricetype],[house_toward],[house_proadm],[house_proice],[house_proicetype],[house_pronat],[house_area],[house_spartroom],[house_sparthall],[house_bath],[house_balcony],[house_price],[house_floor],[house_allfloor],[house_userid],[house_esid],[house_reftimes],[house_times],[house_payme],(select top 1 [estate_name] from [" + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "houser].[house_nearby]) as estatename,(select top 1 [myadm_myname] from [" + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "houser].[house_userid]) as username from [" + Utils.prefix + "houser] where [house_userid]=@userid and [house_type]=@types" + Struser.orders, new DbParameter[2] { DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) }, currentpage, pagesize).Tables[0];
        }
        //得到分类房数量
        public static int userhouse(int userid, int types)
        {
            // Total behind the paged userhouse(userid, types, currentpage, pagesize). Both filters
            // must match for a row to count.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "houser] where [house_userid]=@userid and [house_type]=@types", new DbParameter[2] { DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) });
        }
        ///<summary>
        /// 得到用户全部房源
        ///</summary>
        public static DataTable userhouse(int userid, int currentpage, int pagesize)
        {
            // One page of all of a user's houses, whatever their house_type. It is paired with the
            // single-argument userhouse count.
            return DbHelper.Getsealist("select [id],[house_title],[house_address],[house_thisno],[house_lot],[house_decor],[house_propertype],[house_pricetype],[house_toward],[house_proadm],[house_proice],[house_proicetype],[house_pronat],[house_area],[house_spartroom],[house_sparthall],[house_bath],[house_balcony],[house_price],[house_floor],[house_allfloor],[house_userid],[house_esid],[house_reftimes],[house_times],[house_payme],(select top 1 [estate_name] from [" + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "houser].[house_nearby]) as estatename,(select top 1 [myadm_myname] from [" + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "houser].[house_userid]) as username from [" + Utils.prefix + "houser] where [house_userid]=@userid"+Struser.orders,new DbParameter[1] { DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid) }, currentpage, pagesize).Tables[0];
        }
        //得到用户全部房源数量
        public static int userhouse(int userid)
        {
            // Counts all houses for the user id across every house_type.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "houser] where [house_userid]=@userid", new DbParameter[1] { DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid) });
        }
        //得到推荐房数量
        public static int lichouse(int userid, int types, int licit)
        {
            // Counts one user's houses of a given type whose house_licit equals licit. All three
            // conditions are combined with and.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "houser] where [house_licit]=@licit and [house_type]=@types and [house_userid]=@userid", new DbParameter[3] { DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types), DbHelper.MakeInParam("@licit", SqlDbType.Int, 4, licit) });
        }
        //得到平均每天数据:city:城市id;statime开始时间;endtime结束时间
        public static DataTable Averagehouse(int city, string statime, string endtime)
        {
            // Returns every column of house_type 0 rows for one city with house_times inside both
            // bounds, and it does no paging. DateTime.Parse runs before the query, so text that
            // cannot be parsed throws a FormatException and null throws an ArgumentNullException.
            // Both bounds are inclusive, so an end value at midnight leaves out later times on
            // that day.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "houser] where [house_type]=0 and [house_city]=@city and [house_times]>=@statimes and [house_times]<=@endtimes", new DbParameter[3] { DbHelper.MakeInParam("@city", SqlDbType.Int, 4, city), DbHelper.MakeInParam("@statimes", SqlDbType.DateTime, 8, DateTime.Parse(statime)), DbHelper.MakeInParam("@endtimes", SqlDbType.DateTime, 8, DateTime.Parse(endtime)) }).Tables[0];
        }
        ///<summary>
        /// 得到房源根据筛选条件
        ///</summary>
        public static DataTable filhouse(int filid, int types, int currentpage, int pagesize)
        {
            // Paged listing filtered by house_fiid and house_type together. Its count partner
            // follows directly below.
            return DbHelper.Getsealist("select [id],[house_title],[house_address],[house_thisno],[house_lot],[house_decor],[house_propertype],[house_pricetype],[house_toward],[house_proadm],[house_proice],[house_proicetype],[house_pronat],[house_area],[house_spartroom],[house_sparthall],[house_bath],[house_balcony],[house_price],[house_floor],[house_allfloor],[house_userid],[house_esid],[house_reftimes],[house_times],[house_payme],(select top 1 [estate_name] from [" + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "houser].[house_nearby]) as estatename,(select top 1 [myadm_myname] from [" + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "houser].[house_userid]) as username from [" + Utils.prefix + "houser] where [house_fiid]=@filid and [house_type]=@types" + Struser.orders, new DbParameter[2] { DbHelper.MakeInParam("@filid", SqlDbType.Int, 4, filid), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) }, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// Returns the total for the same house_fiid and house_type filter as the paged filhouse,
        /// for working out the page count.
        /// </summary>
        public static int filhouse(int filid, int types)
        {
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "houser] where [house_fiid]=@filid and [house_type]=@types", new DbParameter[2] { DbHelper.MakeInParam("@filid", SqlDbType.Int, 4, filid), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) });
        }
        ///<summary>
        /// 得到房源根据在售
        ///</summary>
        public static DataTable sechouse(int secid, int types, int currentpage, int pagesize)
        {
            // Paged listing filtered by house_scid and house_type, sorted by Struser.orders.
            return DbHelper.Getsealist("select [id],[house_title],[house_address],[house_thisno],[house_lot],[house_decor],[house_propertype],[house_pricetype],[house_toward],[house_proadm],[house_proice],[house_proicetype],[house_pronat],[house_area],[house_spartroom],[house_sparthall],[house_bath],[house_balcony],[house_price],[house_floor],[house_allfloor],[house_userid],[house_esid],[house_reftimes],[house_times],[house_payme],(select top 1 [estate_name] from [" + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "houser].[house_nearby]) as estatename,(select top 1 [myadm_myname] from [" + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "houser].[house_userid]) as username from [" + Utils.prefix + "houser] where [house_scid]=@secid and [house_type]=@types" + Struser.orders, new DbParameter[2] { DbHelper.MakeInParam("@secid", SqlDbType.Int, 4, secid), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) }, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// Total for the house_scid and house_type filter used by the paged sechouse.
        /// </summary>
        public static int sechouse(int secid, int types)
        {
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "houser] where [house_scid]=@secid and [house_type]=@types", new DbParameter[2] { DbHelper.MakeInParam("@secid", SqlDbType.Int, 4, secid), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) });
        }
        ///<summary>
        /// 得到房源根据小区
        ///</summary>
        public static DataTable esthouse(int estid, int types, int currentpage, int pagesize)
        {
            // Paged listing filtered by house_esid and house_type. Note that estatename still
            // comes from house_nearby, not from house_esid.
            return DbHelper.Getsealist("select [id],[house_title],[house_address],[house_thisno],[house_lot],[house_decor],[house_propertype],[house_pricetype],[house_toward],[house_proadm],[house_proice],[house_proicetype],[house_pronat],[house_area],[house_spartroom],[house_sparthall],[house_bath],[house_balcony],[house_price],[house_floor],[house_allfloor],[house_userid],[house_esid],[house_reftimes],[house_times],[house_payme],(select top 1 [estate_name] from [" + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "houser].[house_nearby]) as estatename,(select top 1 [myadm_myname] from [" + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "houser].[house_userid]) as username from [" + Utils.prefix + "houser] where [house_esid]=@estid and [house_type]=@types" + Struser.orders, new DbParameter[2] { DbHelper.MakeInParam("@estid", SqlDbType.Int, 4, estid), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) }, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// Total for the house_esid and house_type filter used by the paged esthouse.
        /// </summary>
        public static int esthouse(int estid, int types)
        {
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "houser] where [house_esid]=@estid and [house_type]=@types", new DbParameter[2] { DbHelper.MakeInParam("@estid", SqlDbType.Int, 4, estid), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) });
        }
        ///<summary>
        /// 得到房源根据商务区型
        ///</summary>
        public static DataTable buihouse(int buiid, int types, int currentpage, int pagesize)
        {
            // Paged listing filtered by house_buid and house_type, with the same shared columns
            // and ordering.
            return DbHelper.Getsealist("select [id],[house_title],[house_address],[house_thisno],[house_lot],[house_decor],[house_propertype],[house_pricetype],[house_toward],[house_proadm],[house_proice],[house_proicetype],[house_pronat],[house_area],[house_spartroom],[house_sparthall],[house_bath],[house_balcony],[house_price],[house_floor],[house_allfloor],[house_userid],[house_esid],[house_reftimes],[house_times],[house_payme],(select top 1 [estate_name] from [" + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "houser].[house_nearby]) as estatename,(select top 1 [myadm_myname] from [" + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "houser].[house_userid]) as username from [" + Utils.prefix + "houser] where [house_buid]=@buiid and [house_type]=@types" + Struser.orders, new DbParameter[2] { DbHelper.MakeInParam("@buiid", SqlDbType.Int, 4, buiid), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) }, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// Total for the house_buid and house_type filter used by the paged buihouse.
        /// </summary>
        public static int buihouse(int buiid, int types)
        {
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "houser] where [house_buid]=@buiid and [house_type]=@types", new DbParameter[2] { DbHelper.MakeInParam("@buiid", SqlDbType.Int, 4, buiid), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) });
        }
        ///<summary>
        /// 得到房源根据商圈
        ///</summary>
        public static DataTable storeshouse(int stores, int types, int currentpage, int pagesize)
        {
            // Paged listing filtered by house_stores and house_type.
            return DbHelper.Getsealist("select [id],[house_title],[house_address],[house_thisno],[house_lot],[house_decor],[house_propertype],[house_pricetype],[house_toward],[house_proadm],[house_proice],[house_proicetype],[house_pronat],[house_area],[house_spartroom],[house_sparthall],[house_bath],[house_balcony],[house_price],[house_floor],[house_allfloor],[house_userid],[house_esid],[house_reftimes],[house_times],[house_payme],(select top 1 [estate_name] from [" + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "houser].[house_nearby]) as estatename,(select top 1 [myadm_myname] from [" + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "houser].[house_userid]) as username from [" + Utils.prefix + "houser] where [house_stores]=@stores and [house_type]=@types" + Struser.orders, new DbParameter[2] { DbHelper.MakeInParam("@stores", SqlDbType.Int, 4, stores), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) }, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// Total for the house_stores and house_type pair. Use housestores instead for a count over
        /// all types.
        /// </summary>
        public static int storeshouse(int stores, int types)
        {
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "houser] where [house_stores]=@stores and [house_type]=@types", new DbParameter[2] { DbHelper.MakeInParam("@stores", SqlDbType.Int, 4, stores), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) });
        }
        ///<summary>
        /// 得到房源根据商圈
        ///</summary>
        public static int housestores(int stores)
        {
            // Counts houses in one house_stores value with no house_type condition, so the result
            // is at least as large as storeshouse(stores, t) for any single t.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "houser] where [house_stores]=@stores", new DbParameter[1] { DbHelper.MakeInParam("@stores", SqlDbType.Int, 4, stores) });
        }
        ///<summary>
        /// 得到房源根据城市
        ///</summary>
        public static DataTable cityhouse(int city, int types, int currentpage, int pagesize)
        {
            // Paged listing by house_city and house_type. Unlike the other listings, this column
            // list leaves out house_address, so code reading that column from this table must not
            // expect it.
            return DbHelper.Getsealist("select [id],[house_title],[house_thisno],[house_lot],[house_decor],[house_propertype],[house_pricetype],[house_toward],[house_proadm],[house_proice],[house_proicetype],[house_pronat],[house_area],[house_spartroom],[house_sparthall],[house_bath],[house_balcony],[house_price],[house_floor],[house_allfloor],[house_userid],[house_esid],[house_reftimes],[house_times],[house_payme],(select top 1 [estate_name] from [" + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "houser].[house_nearby]) as estatename,(select top 1 [myadm_myname] from [" + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "houser].[house_userid]) as username from [" + Utils.prefix + "houser] where [house_city]=@city and [house_type]=@types" + Struser.orders, new DbParameter[2] { DbHelper.MakeInParam("@city", SqlDbType.Int, 4, city), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) }, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// Total for the house_city and house_type filter used by the paged cityhouse.
        /// </summary>
        public static int cityhouse(int city, int types)
        {
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "houser] where [house_city]=@city and [house_type]=@types", new DbParameter[2] { DbHelper.MakeInParam("@city", SqlDbType.Int, 4, city), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) });
        }
        ///<summary>
        /// 得到房源根据城市
        ///</summary>
        public static int housecity(int city)
        {
            // Counts houses in one city across all house_type values, which is the sum over each
            // type counted by cityhouse(city, t).
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "houser] where [house_city]=@city", new DbParameter[1] { DbHelper.MakeInParam("@city", SqlDbType.Int, 4, city) });
        }
        ///<summary>
        /// 搜索房
        ///</summary>
        public static DataTable saechhouser(string newsql, int types, int currentpage, int pagesize)
        {
            // types is written directly into the text as an int, and newsql is appended right
            // after it followed by Struser.orders. So newsql must begin with its own connector,
            // such as "and ...", to form valid SQL. An empty newsql leaves only the house_type
            // filter.
            return DbHelper.Getsealist("select [id],[house_title],[house_address],[house_thisno],[house_lot],[house_decor],[house_propertype],[house_pricetype],[house_toward],[house_proadm],[house_proice],[house_proicetype],[house_pronat],[house_area],[house_spartroom],[house_sparthall],[house_bath],[house_balcony],[house_price],[house_floor],[house_allfloor],[house_userid],[house_esid],[house_reftimes],[house_times],[house_payme],(select top 1 [estate_name] from [" + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "houser].[house_nearby]) as estatename,(select top 1 [myadm_myname] from [" + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "houser].[house_userid]) as username from [" + Utils.prefix + "houser] where [house_type]=" + types + " " + newsql + "" + Struser.orders+"", currentpage, pagesize).Tables[0];
        }

    }
}
