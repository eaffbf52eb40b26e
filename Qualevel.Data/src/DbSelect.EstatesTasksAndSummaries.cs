/*
 * Builds SQL Server-style read queries for the partial DbSelect class over prefixed tables of
 * sections, estates, buildings, permission levels, task management, tasks, templates, trends and
 * dispatch summaries. Each statement puts Utils.prefix before a bare table name inside square
 * brackets, then filters by typed parameters from DbHelper.MakeInParam or by a raw condition
 * fragment appended after [id]>0. Most entities come as overload pairs: one returns a page through
 * DbHelper.Getsealist with page number and size, ordered by id descending, and one returns a count
 * through DbHelper.Getnumber with the same WHERE clause, so a pager can pair them. Lookups by id,
 * the coordinate box query and the current-task query call Getsealist without paging. The only
 * outside inputs besides arguments are Utils.prefix, and Utils.myid with the clock in taskres.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using Qualevel.Common;

namespace Qualevel.Data
{
	/// <summary>
	/// 数据库查询
	/// </summary>
    public partial class DbSelect
    {
         #region 区域板块

        /// <summary>
        /// 取得分页区域板块列表
        /// </summary>
        /// <param name="sqlstrs">条件变量</param>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>分页区域板块列表</returns>
        public static DataTable seasectio(string sqlstrs, int currentpage, int pagesize)
        {

            // The caller's fragment is pasted verbatim after "[id]>0 ", which exists so the WHERE
            // clause stays valid when the fragment is empty; a non-empty fragment must therefore
            // begin with "and". For example sqlstrs " and [section_city]=3" yields "where [id]>0
            // and [section_city]=3 order by [id] desc", while an empty string returns all sections
            // with a positive id.
            string sqlstr = "select * from [" + Utils.prefix + "sectio] where [id]>0 " + sqlstrs + " order by [id] desc"; 
            // No parameter array is passed, so every value in the fragment must already be literal
            // SQL; Tables[0] takes the single result table produced by the select.
            return DbHelper.Getsealist(sqlstr, currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得指定区域板块的记录总数
        /// </summary>
        /// <param name="sqlstrs">条件变量</param>
        /// <returns>记录总数</returns>
        public static int seasectio(string sqlstrs)
        {
            // Uses the same "[id]>0 " plus fragment as the paged overload, so the count and the
            // pages describe the same row set; any change to one WHERE clause has to be mirrored
            // in the other.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "sectio] where [id]>0 " + sqlstrs);
        }


        /// <summary>
        /// 取得指定名称区域板块的记录总数
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="city">城市ID</param>
        /// <returns>记录总数</returns>
        public static int repeatsectio(string name, int city)
        {
            // A null name is bound as an empty string, which turns the pattern below into '%%' and
            // so matches every section in that city whose name is not null.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@name", SqlDbType.VarChar, 50, name ?? string.Empty),
				DbHelper.MakeInParam("@city", SqlDbType.Int, 4, city)};
           // The wildcards are concatenated inside SQL, making this a substring test rather than
           // equality: name "东湖" matches a stored "东湖新区" in the same city, so any nonzero result
           // means some existing name contains the input. Percent or underscore characters inside
           // name also act as wildcards.
           return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "sectio] where [section_name] like '%'+@name+'%' and [section_city]=@city", parms);
        }



        /// <summary>
        /// 取得指定板块的记录
        /// </summary>
        /// <param name="artid">板块ID</param>
        /// <returns>板块记录</returns>
        public static DataTable idsectio(int artid)
        {
            // Looks up one section by primary key, bound as a 4-byte int parameter.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@artid", SqlDbType.Int, 4, artid)};
           // Returns an empty table when no row has that id; callers must check Rows.Count before
           // reading Rows[0].
           return  DbHelper.Getsealist("select * from [" + Utils.prefix + "sectio] where [id]=@artid", parms).Tables[0];
        }

        
        #endregion

        #region 乐居列表

        /// <summary>
        /// 取得分页乐居列表
        /// </summary>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>分页乐居列表</returns>
        public static DataTable allestate(int currentpage, int pagesize)
        {
            // Unfiltered page of estates, newest id first; the page is selected by Getsealist from
            // currentpage and pagesize.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "estate] order by [id] desc", currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得乐居总数
        /// </summary>
        /// <returns>乐居总数</returns>
        public static int allestate()
        {
            // Counts every estate row with no filter; it is the total that pairs with the
            // unfiltered page.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "estate]");
        }


        /// <summary>
        /// 取得指定区域板块分页乐居列表
        /// </summary>
        /// <param name="secid">区域板块ID</param>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>指定区域板块分页乐居列表</returns>
        public static DataTable allestate(int secid, int currentpage, int pagesize)
        {
            // Note the overload set: allestate(a, b) pages the whole table, while allestate(a, b,
            // c) filters by section a, so passing two ints never filters by section.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@secid", SqlDbType.Int, 4, secid)};
           // Filters on [estate_secid] and pages through the parameterised Getsealist overload,
           // which takes the parameter array before page and size.
           return DbHelper.Getsealist("select * from [" + Utils.prefix + "estate] where [estate_secid]=@secid order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得指定区域板块乐居总数
        /// </summary>
        /// <param name="secid">区域板块ID</param>
        /// <returns>指定区域板块乐居总数</returns>
        public static int allestate(int secid)
        {
            // A single int argument selects this count overload, not a page; it applies the same
            // [estate_secid] filter as the three-argument list.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@secid", SqlDbType.Int, 4, secid)};
            // Zero is returned when the section has no estates, including for a secid that does
            // not exist.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "estate] where [estate_secid]=@secid ", parms);
        }


        /// <summary>
        /// 取得指定城市分页乐居列表
        /// </summary>
        /// <param name="city">城市ID</param>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>指定城市分页乐居列表</returns>
        public static DataTable cityestate(int city, int currentpage, int pagesize)
        {
            // Binds the city id for a filter on [estate_city].
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@city", SqlDbType.Int, 4, city)};
           // Paged estates of one city, ordered by id descending like the other lists in this
           // file.
           return DbHelper.Getsealist("select * from [" + Utils.prefix + "estate] where [estate_city]=@city order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得指定城市乐居总数
        /// </summary>
        /// <param name="city">城市ID</param>
        /// <returns>指定城市乐居总数</returns>
        public static int cityestate(int city)
        {
            // Count counterpart of the city list; both use [estate_city]=@city so totals and pages
            // match.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@city",SqlDbType.Int, 4, city)};
            // Getnumber receives the parameter array so the city value is bound rather than
            // concatenated.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "estate] where [estate_city]=@city", parms);
        }


        /// <summary>
        /// 取得指定城市区县乐居总数
        /// </summary>
        /// <param name="city">城市ID</param>
        /// <param name="dis">区县ID</param>
        /// <returns>指定城市区县乐居总数</returns>
        public static int disestate(int city, int dis)
        {
            // Both ids are bound; the district filter is only meaningful together with the city,
            // as the query requires both to match.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@city", SqlDbType.Int, 4, city),
                DbHelper.MakeInParam("@dis", SqlDbType.Int, 4, dis)};
           // Rows must satisfy [estate_city]=@city and [estate_dis]=@dis at once, so a district id
           // paired with the wrong city gives zero.
           return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "estate] where [estate_city]=@city and [estate_dis]=@dis", parms);
        }


        /// <summary>
        /// 取得指定城市区县分页乐居列表
        /// </summary>
        /// <param name="city">城市ID</param>
        /// <param name="dis">区县ID</param>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>指定城市区县分页乐居列表</returns>
        public static DataTable disestate(int city, int dis, int currentpage, int pagesize)
        {
            // Note the argument order: city comes before district here, and the count overload
            // takes them in the same order.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@city", SqlDbType.Int, 4, city),
                DbHelper.MakeInParam("@dis", SqlDbType.Int, 4, dis)};
           // Same two-column filter as the district count, paged through Getsealist and ordered by
           // id descending.
           return DbHelper.Getsealist("select * from [" + Utils.prefix + "estate] where [estate_city]=@city and [estate_dis]=@dis order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得重复拼音缩写名称的记录总数
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="pyabb">拼音缩写</param>
        /// <param name="city">城市</param>
        /// <returns>记录总数</returns>
        public static int repeatestate(string name, string pyabb, int city)
        {
            // pyabb is bound as given while name falls back to an empty string; with an empty name
            // the LIKE branch below matches every estate in the city whose name is not null, so
            // the count is nonzero whenever the city has any named estate.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@pyabb", SqlDbType.VarChar, 50, pyabb),
              DbHelper.MakeInParam("@name", SqlDbType.VarChar, 50, name ?? string.Empty),
              DbHelper.MakeInParam("@city", SqlDbType.Int, 4, city)};
             // The parentheses keep the city filter applied to both alternatives; without them AND
             // would bind tighter than OR and a pinyin match in any city would be counted.
             // Example: pyabb "DHXC" matching an estate in city 2 does not count when city is 5.
             return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "estate] where ([estate_pyabb]=@pyabb or [estate_name] like '%'+@name+'%') and [estate_city]=@city", parms);
        }


        /// <summary>
        /// 取得指定地产商分页乐居列表
        /// </summary>
        /// <param name="film">地产商ID</param>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>指定地产商分页乐居列表</returns>
        public static DataTable filmestate(int film, int currentpage, int pagesize)
        {
            // Binds the developer id compared with [estate_filmer].
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@film", SqlDbType.Int, 4, film)};
              // Paged estates whose [estate_filmer] equals film, newest id first.
              return DbHelper.Getsealist("select * from [" + Utils.prefix + "estate] where [estate_filmer]=@film order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得指定地产商乐居总数
        /// </summary>
        /// <param name="film">地产商ID</param>
        /// <returns>指定地产商乐居总数</returns>
        public static int filmestate(int film)
        {
            // Count overload selected by a single int; it uses the same [estate_filmer] condition
            // as the paged list.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@film", SqlDbType.Int, 4, film)};
           // Returns zero rather than failing when no estate references the given id.
           return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "estate] where [estate_filmer]=@film", parms);
        }


        /// <summary>
        /// 取得指定门店分页乐居列表
        /// </summary>
        /// <param name="stores">门店ID</param>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>指定门店分页乐居列表</returns>
        public static DataTable storestate(int stores, int currentpage, int pagesize)
        {
            // Binds the store id compared with [estate_stores].
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@stores", SqlDbType.Int, 4, stores)};
            // Paged estates assigned to one store, ordered by id descending.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "estate] where [estate_stores]=@stores order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得指定门店乐居总数
        /// </summary>
        /// <param name="stores">门店ID</param>
        /// <returns>指定门店乐居总数</returns>
        public static int storestate(int stores)
        {
            // Store count counterpart; the method name storestate covers both overloads, told
            // apart only by argument count.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@stores", SqlDbType.Int, 4, stores)};
           // Counts rows with [estate_stores]=@stores, matching the paged store query.
           return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "estate] where [estate_stores]=@stores", parms);
        }


        /// <summary>
        /// 取得推荐分页乐居列表
        /// </summary>
        /// <param name="recs">推荐ID</param>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>指定推荐分页乐居列表</returns>
        public static DataTable recestate(int recs, int currentpage, int pagesize)
        {
            // Binds the recommendation value compared with [estate_rec] as an int.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@recs", SqlDbType.Int, 4, recs)};
              // Paged estates whose [estate_rec] equals recs exactly; other values, higher or
              // lower, are excluded.
              return DbHelper.Getsealist("select * from [" + Utils.prefix + "estate] where [estate_rec]=@recs order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得推荐乐居总数
        /// </summary>
        /// <param name="recs">推荐ID</param>
        /// <returns>推荐乐居总数</returns>
        public static int recestate(int recs)
        {
            // Count overload that pairs with the recommendation page.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@recs", SqlDbType.Int, 4, recs)};
             // Same equality on [estate_rec]; the trailing space before the closing quote has no
             // effect on the query.
             return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "estate] where [estate_rec]=@recs ", parms);
        }


        /// <summary>
        /// 取得指定区域经纬度的乐居列表
        /// </summary>
        /// <param name="xmax">X轴东坐标</param>
        /// <param name="ymax">Y轴北坐标</param>
        /// <param name="xmin">X轴西坐标</param>
        /// <param name="ymin">Y轴南坐标</param>
        /// <returns>指定区域经纬度的乐居列表</returns>
        public static DataTable DTestate(int xmax, int ymax, int xmin, int ymin)
        {
            // All four bounds are bound as ints, so the comparisons are made against whole-number
            // coordinates.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@xmax", SqlDbType.Int, 4, xmax),
				DbHelper.MakeInParam("@ymax", SqlDbType.Int, 4, ymax),
                DbHelper.MakeInParam("@xmin", SqlDbType.Int, 4, xmin),
				DbHelper.MakeInParam("@ymin", SqlDbType.Int, 4, ymin)};
           // Returns every estate inside the inclusive box xmin..xmax on [estate_longi] and
           // ymin..ymax on [estate_lati], unpaged. For xmin 100, xmax 200, ymin 30, ymax 40, a row
           // at (200, 30) is included and one at (201, 35) is not; if a min exceeds its max the
           // result is empty.
           return DbHelper.Getsealist("select * from [" + Utils.prefix + "estate] where [estate_longi]<=@xmax and [estate_lati]<=@ymax and [estate_longi]>=@xmin and [estate_lati]>=@ymin order by [id] desc", parms).Tables[0];
        }


        /// <summary>
        /// 取得分页指定条件的乐居列表
        /// </summary>
        /// <param name="sqlstrs">条件变量</param>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>分页乐居列表</returns>
        public static DataTable seaestate(string sqlstrs, int currentpage, int pagesize)
        {  
             
            // The condition fragment follows "[id]>0 " and must start with "and" when non-empty;
            // an empty fragment lists all estates.
            string sqlstr = "select * from [" + Utils.prefix + "estate] where [id]>0 " + sqlstrs + " order by [id] desc";
            // Paged through the overload without parameters, so the fragment's values are already
            // part of the SQL text.
            return DbHelper.Getsealist(sqlstr, currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得指定条件的乐居总数
        /// </summary>
        /// <param name="sqlstrs">条件</param>
        /// <returns>指定条件乐居总数</returns>
        public static int seaestate(string sqlstrs)
        {
            // Counts with the same anchored fragment as seaestate's paged form, keeping page
            // totals aligned with the list.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "estate] where [id]>0 " + sqlstrs);
        }





        /// <summary>
        /// 取得指定乐居的记录
        /// </summary>
        /// <param name="artid">乐居ID</param>
        /// <returns>乐居记录</returns>
        public static DataTable idestate(int artid)
        {
            // Binds the estate id for a primary-key lookup.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@artid", SqlDbType.Int, 4, artid)};
           // Yields a table with no rows when the id is unknown, so callers test the row count
           // first.
           return  DbHelper.Getsealist("select * from [" + Utils.prefix + "estate] where [id]=@artid", parms).Tables[0];
        }


        #endregion

        #region 楼盘

        #region 楼盘列表

        /// <summary>
        /// 取得分页楼盘列表
        /// </summary>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>分页楼盘列表</returns>
        public static DataTable allbuilds(int currentpage, int pagesize)
        {
            // Unfiltered page of buildings, highest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "builds] order by [id] desc", currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得楼盘总数
        /// </summary>
        /// <returns>楼盘总数</returns>
        public static int allbuilds()
        {
            // Total building count for the unfiltered page.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "builds]");
        }


        /// <summary>
        /// 取得指定乐居分页楼盘列表
        /// </summary>
        /// <param name="esid">乐居ID</param>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>指定乐居分页楼盘列表</returns>
        public static DataTable allbuilds(int esid, int currentpage, int pagesize)
        {
            // As with allestate, a two-int call selects the unfiltered page; only the
            // three-argument form filters by the estate id in [build_esid].
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@esid", SqlDbType.Int, 4, esid)};
           // Paged buildings belonging to one estate via [build_esid], newest id first.
           return DbHelper.Getsealist("select * from [" + Utils.prefix + "builds] where [build_esid]=@esid order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得指定乐居楼盘总数
        /// </summary>
        /// <param name="esid">乐居ID</param>
        /// <returns>指定乐居楼盘总数</returns>
        public static int allbuilds(int esid)
        {
            // One int selects this count overload, filtered the same way as the estate-scoped
            // page.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@esid", SqlDbType.Int, 4, esid)};
             // Returns zero for an estate with no buildings.
             return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "builds] where [build_esid]=@esid", parms);
        }


        /// <summary>
        /// 取得分页指定条件的楼盘列表
        /// </summary>
        /// <param name="sqlstrs">条件变量</param>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>分页楼盘列表</returns>
        public static DataTable seabuilds(string sqlstrs, int currentpage, int pagesize)
        {
            // Fragment appended after "[id]>0 " as in the other search methods; begin it with
            // "and" or pass an empty string for all buildings.
            string sqlstr = "select * from [" + Utils.prefix + "builds] where [id]>0 " + sqlstrs + " order by [id] desc";
           // Paged without a parameter array, so the fragment must carry literal values.
           return DbHelper.Getsealist(sqlstr, currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得指定楼盘的记录
        /// </summary>
        /// <param name="artid">楼盘ID</param>
        /// <returns>楼盘记录</returns>
        public static DataTable idbuilds(int artid)
        {
            // Binds the building id for a lookup by primary key.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@artid", SqlDbType.Int, 4, artid)};
           // An empty table signals no building with that id.
           return  DbHelper.Getsealist("select * from [" + Utils.prefix + "builds] where [id]=@artid", parms).Tables[0];
        }


        #endregion

        #endregion

        #region 权限设置

        /// <summary>
        /// 取得分页权限设置列表
        /// </summary>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>分页权限设置列表</returns>
        public static DataTable allpermis(int currentpage, int pagesize)
        {
            // Unfiltered page of permission settings, newest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "permis] order by [id] desc", currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得权限设置总数
        /// </summary>
        /// <returns>权限设置总数</returns>
        public static int allpermis()
        {
            // Total number of permission settings, paired with the unfiltered page.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "permis]");
        }


        /// <summary>
        /// 取得指定权限级别的记录总数
        /// </summary>
        /// <param name="level">级别</param>
        /// <returns>记录总数</returns>
        public static int levelpermis(int level)
        {
            // Binds the level value compared with [permis_level].
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@level", SqlDbType.Int, 4, level)};
           // Counts settings already at this level; a result above zero means the level is taken.
           return  DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "permis] where [permis_level]=@level",parms);
        }


        /// <summary>
        /// 取得重复名称及权限级别的记录总数
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="level">级别</param>
        /// <returns>记录总数</returns>
        public static int repeatpermis(string name, int level)
        {
            // Name is bound without a null fallback, unlike the section and estate duplicate
            // checks.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@name", SqlDbType.VarChar, 50, name),
                DbHelper.MakeInParam("@level", SqlDbType.Int, 4, level)};
            // OR makes either a matching name or a matching level count, so a nonzero result does
            // not say which one collided; with no other conditions, no parentheses are needed
            // here.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "permis] where [permis_name]=@name or [permis_level]=@level", parms);
        }

        /// <summary>
        /// 取得指定权限设置的记录
        /// </summary>
        /// <param name="artid">设置ID</param>
        /// <returns>权限设置记录</returns>
        public static DataTable idpermis(int artid)
        {
            // Binds the setting id for a primary-key lookup.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@artid", SqlDbType.Int, 4, artid)};
           // Returns the setting row, or an empty table when the id does not exist.
           return  DbHelper.Getsealist("select * from [" + Utils.prefix + "permis] where [id]=@artid", parms).Tables[0];
        }


        #endregion

        #region 扫楼管理

        /// <summary>
        /// 取得分页扫楼管理列表
        /// </summary>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>分页扫楼管理列表</returns>
        public static DataTable alltaskem(int currentpage, int pagesize)
        {
            // Unfiltered page of task-management rows, highest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "taskem] order by [id] desc", currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得扫楼管理总数
        /// </summary>
        /// <returns>扫楼管理总数</returns>
        public static int alltaskem()
        {
            // Total task-management rows, paired with the page above.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "taskem]");
        }


        /// <summary>
        /// 取得指定扫楼管理的记录
        /// </summary>
        /// <param name="artid">扫楼管理ID</param>
        /// <returns>扫楼管理记录</returns>
        public static DataTable idtaskem(int artid)
        {
            // Binds the id for a single-row lookup.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@artid", SqlDbType.Int, 4, artid)};
           // Empty table when nothing has that id; callers must check before indexing Rows[0].
           return  DbHelper.Getsealist("select * from [" + Utils.prefix + "taskem] where [id]=@artid", parms).Tables[0];
        }


        #endregion

        #region 扫楼任务

        #region 任务列表

        /// <summary>
        /// 取得分页扫楼任务列表
        /// </summary>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>分页扫楼任务列表</returns>
        public static DataTable alltaskre(int currentpage, int pagesize)
        {
            // Unfiltered page of tasks, newest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "taskre] order by [id] desc", currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得扫楼任务总数
        /// </summary>
        /// <returns>扫楼任务总数</returns>
        public static int alltaskre()
        {
            // Total task count for the unfiltered task page.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "taskre]");
        }


        /// <summary>
        /// 取得指定城市分页扫楼任务列表
        /// </summary>
        /// <param name="city">城市ID</param>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>指定城市分页扫楼任务列表</returns>
        public static DataTable citytaskre(int city, int currentpage, int pagesize)
        {
            // Binds the city id compared with [taskre_city].
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@city", SqlDbType.Int, 4, city)};
           // Paged tasks of one city, ordered by id descending.
           return DbHelper.Getsealist("select * from [" + Utils.prefix + "taskre] where [taskre_city]=@city order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得指定城市扫楼任务总数
        /// </summary>
        /// <param name="city">城市ID</param>
        /// <returns>指定城市扫楼任务总数</returns>
        public static int citytaskre(int city)
        {
            // Count overload paired with the city task page; same [taskre_city] filter.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@city",SqlDbType.Int, 4, city)};
            // Returns zero when the city has no tasks.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "taskre] where [taskre_city]=@city", parms);
        }


        /// <summary>
        /// 取得指定地产商分页扫楼任务列表
        /// </summary>
        /// <param name="film">地产商ID</param>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>指定地产商分页扫楼任务列表</returns>
        public static DataTable filmtaskre(int film, int currentpage, int pagesize)
        {
            // Binds the developer id compared with [taskre_film].
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@film", SqlDbType.Int, 4, film)};
           // Paged tasks whose [taskre_film] equals film, newest first.
           return DbHelper.Getsealist("select * from [" + Utils.prefix + "taskre] where [taskre_film]=@film order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得指定地产商扫楼任务总数
        /// </summary>
        /// <param name="film">地产商ID</param>
        /// <returns>指定地产商扫楼任务总数</returns>
        public static int filmtaskre(int film)
        {
            // Count counterpart using the same [taskre_film] condition.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@film", SqlDbType.Int, 4, film)};
            // A single int picks this overload instead of the paged one.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "taskre] where [taskre_film]=@film", parms);
        }


        /// <summary>
        /// 取得指定门店分页扫楼任务列表
        /// </summary>
        /// <param name="stores">门店ID</param>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>指定门店分页扫楼任务列表</returns>
        public static DataTable storestaskre(int stores, int currentpage, int pagesize)
        {
            // Binds the store id compared with [taskre_stores].
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@stores", SqlDbType.Int, 4, stores)};
           // Paged tasks assigned to one store, ordered by id descending.
           return DbHelper.Getsealist("select * from [" + Utils.prefix + "taskre] where [taskre_stores]=@stores order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得指定门店扫楼任务总数
        /// </summary>
        /// <param name="stores">门店ID</param>
        /// <returns>指定门店扫楼任务总数</returns>
        public static int storestaskre(int stores)
        {
            // Store task count, filtered like the store task page.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@stores", SqlDbType.Int, 4, stores)};
           // Zero when no task references the store.
           return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "taskre] where [taskre_stores]=@stores", parms);
        }


        /// <summary>
        /// 取得分页我的扫楼任务列表
        /// </summary>
        /// <param name="userid">用户ID</param>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>分页我的扫楼任务列表</returns>
        public static DataTable mytaskre(int userid, int currentpage, int pagesize)
        {
            // Binds the user id compared with [taskre_userid], the assignee column, unlike
            // admtaskre which uses [taskre_adminuser].
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid)};
           // Paged tasks assigned to the given user, newest id first.
           return DbHelper.Getsealist("select * from [" + Utils.prefix + "taskre] where [taskre_userid]=@userid order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得我的扫楼任务总数
        /// </summary>
        /// <param name="userid">用户ID</param>
        /// <returns>我的扫楼任务总数</returns>
        public static int mytaskre(int userid)
        {
            // Count overload paired with the assigned-task page.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid)};
           // Uses [taskre_userid] so it matches mytaskre's paged rows.
           return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "taskre] where [taskre_userid]=@userid", parms);
        }

        
        #endregion

        /// <summary>
        /// 取得当前用户当前时段的扫楼任务
        /// </summary>
        /// <returns>当前时段的扫楼任务</returns>
        public static DataTable taskres()
        {
            // The user comes from Utils.myid and the moment from DateTime.Now at call time, so no
            // argument is taken and results change as the clock moves.
            DbParameter[] parms  ={
							DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, Utils.myid),
             DbHelper.MakeInParam("@times", SqlDbType.DateTime, 8, DateTime.Now)};
           // A task qualifies when exectime <= now <= stoptime, both ends inclusive; top 1 limits
           // the table to at most one row, and with no order by, overlapping windows leave the
           // chosen row to the database. An empty table means no active task now.
           return DbHelper.Getsealist("select top 1 * from [" + Utils.prefix + "taskre] where [taskre_userid]=@userid and [taskre_exectime]<=@times and [taskre_stoptime]>=@times", parms).Tables[0];
        }


        /// <summary>
        /// 取得分页部分派发的扫楼任务列表
        /// </summary>
        /// <param name="userid">用户ID</param>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>分页部分派发的扫楼任务列表</returns>
        public static DataTable admtaskre(int userid, int currentpage, int pagesize)
        {
            // The parameter is named @userid but is compared with [taskre_adminuser], the
            // dispatching user, not the assignee.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid)};
           // Paged tasks dispatched by the given user, newest id first.
           return DbHelper.Getsealist("select * from [" + Utils.prefix + "taskre] where [taskre_adminuser]=@userid order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得部分派发的扫楼任务总数
        /// </summary>
        /// <param name="userid">用户ID</param>
        /// <returns>部分派发的扫楼任务总数</returns>
        public static int admtaskre(int userid)
        {
            // Count overload that uses the same [taskre_adminuser] filter as the paged dispatch
            // list.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid)};
           // Returns zero when the user has dispatched no tasks.
           return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "taskre] where [taskre_adminuser]=@userid", parms);
        }


        /// <summary>
        /// 取得指定扫楼任务的记录
        /// </summary>
        /// <param name="artid">任务ID</param>
        /// <returns>扫楼任务记录</returns>
        public static DataTable idtaskre(int artid)
        {
            // Binds the task id for a primary-key lookup.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@artid", SqlDbType.Int, 4, artid)};
            // Empty table when the task id is unknown.
            return  DbHelper.Getsealist("select * from [" + Utils.prefix + "taskre] where [id]=@artid", parms).Tables[0];
        }

        #endregion
        #region 扫楼模板

        /// <summary>
        /// 取得分页扫楼模板列表
        /// </summary>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>分页扫楼模板列表</returns>
        public static DataTable alltempla(int currentpage, int pagesize)
        {
            // Unfiltered page of templates, highest id first.
            return  DbHelper.Getsealist("select * from [" + Utils.prefix + "templa] order by [id] desc", currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得扫楼模板总数
        /// </summary>
        /// <returns>扫楼模板总数</returns>
        public static int alltempla()
        {
            // Total template count for the unfiltered page.
            return  DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "templa]");
        }


        /// <summary>
        /// 取得指定扫楼模板的记录
        /// </summary>
        /// <param name="artid">扫楼模板ID</param>
        /// <returns>扫楼模板记录</returns>
        public static DataTable idtempla(int artid)
        {
            // Binds the template id for a single-row lookup.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@artid", SqlDbType.Int, 4, artid)};
            // Returns the template row or an empty table.
            return  DbHelper.Getsealist("select * from [" + Utils.prefix + "templa] where [id]=@artid", parms).Tables[0];
        }

        
        #endregion

        #region 扫楼动态

        #region 动态列表

        /// <summary>
        /// 取得分页扫楼动态列表
        /// </summary>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>分页扫楼动态列表</returns>
        public static DataTable alltrends(int currentpage, int pagesize)
        {
            // Unfiltered page of trend entries, newest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "trends] order by [id] desc", currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得扫楼动态总数
        /// </summary>
        /// <returns>扫楼动态总数</returns>
        public static int alltrends()
        {
            // Total trend entries, paired with the unfiltered page.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "trends]");
        }


        /// <summary>
        /// 取得分页我的扫楼动态列表
        /// </summary>
        /// <param name="userid">用户ID</param>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>分页扫楼动态列表</returns>
        public static DataTable mytrends(int userid, int currentpage, int pagesize)
        {
            // Binds the user id compared with [trends_userid].
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid)};
           // Paged trend entries of one user, ordered by id descending.
           return DbHelper.Getsealist("select * from [" + Utils.prefix + "trends] where [trends_userid]=@userid order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得我的扫楼动态总数
        /// </summary>
        /// <param name="userid">用户ID</param>
        /// <returns>我的扫楼动态总数</returns>
        public static int mytrends(int userid)
        {
            // Count overload sharing the [trends_userid] filter with the page above.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid)};
           // Zero when the user has no entries.
           return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "trends] where [trends_userid]=@userid", parms);
        }


        /// <summary>
        /// 取得某人当天的扫楼动态总数
        /// </summary>
        /// <param name="userid">用户ID</param>
        /// <returns>某人当天的扫楼动态总数</returns>
        public static int usertrends(int userid)
        {
            // The current time is formatted as today's date with the fixed time 00:00:01 and
            // parsed back, giving a cut-off at the start of today regardless of the hour of the
            // call.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid),
                DbHelper.MakeInParam("@times", SqlDbType.DateTime, 8, DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd 00:00:01")))};
            // Strict > means entries stamped exactly 00:00:01 or earlier today are not counted:
            // 00:00:02 counts, midnight does not. Entries from any later time, including future
            // stamps, all count.
            return  DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "trends] where [trends_userid]=@userid and [trends_times]>@times", parms);
        }


        /// <summary>
        /// 取得指定门店分页扫楼动态列表
        /// </summary>
        /// <param name="stores">门店ID</param>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>指定门店分页扫楼动态列表</returns>
        public static DataTable stotrends(int stores, int currentpage, int pagesize)
        {
            // Binds the store id compared with [trends_stores].
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@stores", SqlDbType.Int, 4, stores)};
           // Paged trend entries of one store, newest id first.
           return DbHelper.Getsealist("select * from [" + Utils.prefix + "trends] where [trends_stores]=@stores order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得指定门店扫楼动态总数
        /// </summary>
        /// <param name="stores">门店ID</param>
        /// <returns>指定门店扫楼动态总数</returns>
        public static int stotrends(int stores)
        {
            // Store count counterpart, filtered on [trends_stores].
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@stores", SqlDbType.Int, 4, stores)};
            // Returns zero for a store with no entries.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "trends] where [trends_stores]=@stores", parms);
        }


        /// <summary>
        /// 取得指定地产商下属人员的分页扫楼动态列表
        /// </summary>
        /// <param name="filmer">地产商ID</param>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>指定地产商下属人员的分页扫楼动态列表</returns>
        public static DataTable filmtrends(int filmer, int currentpage, int pagesize)
        {
            // Binds the developer id compared with [trends_filmer].
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@filmer", SqlDbType.Int, 4, filmer)};
           // Paged trend entries whose [trends_filmer] equals filmer, ordered by id descending.
           return DbHelper.Getsealist("select * from [" + Utils.prefix + "trends] where [trends_filmer]=@filmer order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得指定地产商下属扫楼动态总数
        /// </summary>
        /// <param name="filmer">地产商ID</param>
        /// <returns>指定地产商下属扫楼动态总数</returns>
        public static int filmtrends(int filmer)
        {
            // Count overload using the same [trends_filmer] condition.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@filmer", SqlDbType.Int, 4, filmer)};
           // A single int selects this overload instead of the paged list.
           return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "trends] where [trends_filmer]=@filmer", parms);
        }


        /// <summary>
        /// 取得分页指定条件的扫楼动态列表
        /// </summary>
        /// <param name="sqlstrs">条件变量</param>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>分页扫楼动态列表</returns>
        public static DataTable seatrends(string sqlstrs, int currentpage, int pagesize)
        {
            // Fragment pasted after "[id]>0 "; it must begin with "and" when non-empty, and an
            // empty string lists every entry.
            string sqlstr = "select * from [" + Utils.prefix + "trends] where [id]>0 " + sqlstrs + " order by [id] desc";
           // Paged without a parameter array, so values inside the fragment are plain SQL text.
           return DbHelper.Getsealist(sqlstr, currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得指定条件的扫楼动态总数
        /// </summary>
        /// <param name="sqlstrs">条件</param>
        /// <returns>指定条件扫楼动态总数</returns>
        public static int seatrends(string sqlstrs)
        {
            // Count built with the same anchored fragment as the paged search, keeping totals and
            // pages in step.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "trends] where [id]>0 " + sqlstrs);
        }


        /// <summary>
        /// 取得指定扫楼动态的记录
        /// </summary>
        /// <param name="artid">扫楼动态ID</param>
        /// <returns>扫楼动态记录</returns>
        public static DataTable idtrends(int artid)
        {
            // Binds the entry id for a primary-key lookup.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@artid", SqlDbType.Int, 4, artid)};
           // Empty table when no entry has that id.
           return  DbHelper.Getsealist("select * from [" + Utils.prefix + "trends] where [id]=@artid", parms).Tables[0];
        }

        #endregion
        #endregion

        #region 派单汇总
        /// <summary>
        /// 取得分页派单汇总列表
        /// </summary>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>分页派单汇总列表</returns>
        public static DataTable allsummar(int currentpage, int pagesize)
        {
            // Unfiltered page of dispatch summaries, newest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "summar] order by [id] desc", currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得派单汇总总数
        /// </summary>
        /// <returns>派单汇总总数</returns>
        public static int allsummar()
        {
            // Total summary count for the unfiltered page.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "summar]");
        }


        /// <summary>
        /// 取得分页我的派单汇总列表
        /// </summary>
        /// <param name="userid">用户ID</param>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>分页派单汇总列表</returns>
        public static DataTable mysummar(int userid, int currentpage, int pagesize)
        {
            // Binds the user id compared with [summar_userid].
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid)};
           // Paged summaries of one user, ordered by id descending.
           return DbHelper.Getsealist("select * from [" + Utils.prefix + "summar] where [summar_userid]=@userid order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得我的派单汇总总数
        /// </summary>
        /// <param name="userid">用户ID</param>
        /// <returns>我的派单汇总总数</returns>
        public static int mysummar(int userid)
        {
            // Count overload paired with the user summary page, same [summar_userid] filter.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid)};
            // Returns zero when the user has no summaries.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "summar] where [summar_userid]=@userid", parms);
        }


        /// <summary>
        /// 取得指定门店分页派单汇总列表
        /// </summary>
        /// <param name="stores">门店ID</param>
        /// <param name="currentpage">当前页数</param>
        /// <param name="pagesize">每页容量</param>
        /// <returns>指定门店分页派单汇总列表</returns>
        public static DataTable stosummar(int stores, int currentpage, int pagesize)
        {
            // Binds the store id compared with [summar_stores].
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@stores", SqlDbType.Int, 4, stores)};
           // Paged summaries of one store, newest id first.
           return DbHelper.Getsealist("select * from [" + Utils.prefix + "summar] where [summar_stores]=@stores order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }


        /// <summary>
        /// 取得指定门店派单汇总总数
        /// </summary>
        /// <param name="stores">门店ID</param>
        /// <returns>指定门店派单汇总总数</returns>
        public static int stosummar(int stores)
        {
            // Store count counterpart; one int selects it over the paged overload.
            DbParameter[] parms  ={
				DbHelper.MakeInParam("@stores", SqlDbType.Int, 4, stores)};
           // Uses [summar_stores]=@stores like stosummar's paged query, so both describe the same
           // rows.
           return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "summar] where [summar_stores]=@stores", parms);
        }
        #endregion
    }
}
