/*
 * Provides read-only queries for the turnov, talent, upfile, stores, linker, cityes, announ,
 * filmer and sectio tables as part of the partial DbSelect class. Each method builds a SELECT
 * against a table name made from Utils.prefix plus a fixed name. Where there are filter values,
 * they are bound through DbHelper.MakeInParam. The text then goes to DbHelper.Getsealist for rows
 * or DbHelper.Getnumber for a count. Most filters come in pairs: a list overload that takes
 * currentpage and pagesize and returns the first table of the result, and a count overload with
 * the same WHERE clause, so a caller can show one page and also the total. Nothing is cached
 * between calls, and Utils.prefix and Utils.myid are read each time a query is built.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using Qualevel.Common;
using Qualevel.Data;
namespace Qualevel.Data
{
	/// <summary>
	/// 自定义数据层
	/// </summary>
	public partial class DbSelect
	{
		/// <summary>
		/// 返回business列表
		/// </summary>
		/// <param name="types">类型</param>
		/// <param name="stores">所属门店</param>
		/// <returns></returns>
		public static int storesturnovtypes(string types,int stores)
		{
		   // Types is bound as a VarChar of size 50 and stores as a 4-byte Int, the same way the
		   // other turnov methods declare these columns.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@types",SqlDbType.VarChar,50,types),
					DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores)
				};
		   // Counts the rows that match both the type and the store; count(*) yields 0 for a
		   // combination with no rows.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"turnov] where [turnov_types]=@types and [turnov_stores]=@stores",parms);
		}
		/// <summary>
		/// 获取business列表
		/// </summary>
		/// <param name="houtype">业务类型1婚礼2婚纱</param>
		/// <param name="stores">所属门店</param>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable storesturnovhou(int houtype,int stores,int currentpage,int pagesize)
		{
		   // Houtype is bound as an Int; the parameter comment lists 1 and 2, but any integer is
		   // passed through and simply matches nothing if no row carries it.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@houtype",SqlDbType.Int,4,houtype),
					DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores)
				};
		   // Ordering by id descending puts the highest ids first; the ordered query, page number
		   // and page size go to Getsealist, and only the first table of its result is returned.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"turnov] where [turnov_houtype]=@houtype and [turnov_stores]=@stores order by [id] desc",parms,currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回business列表
		/// </summary>
		/// <param name="houtype">业务类型1婚礼2婚纱</param>
		/// <param name="stores">所属门店</param>
		/// <returns></returns>
		public static int storesturnovhou(int houtype,int stores)
		{
		   // Same two parameters as the list overload above, so the count and the page come from
		   // one filter.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@houtype",SqlDbType.Int,4,houtype),
					DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores)
				};
		   // Keep this WHERE clause identical to the list version of storesturnovhou; if one
		   // changes alone, this total stops matching the rows that paging walks through.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"turnov] where [turnov_houtype]=@houtype and [turnov_stores]=@stores",parms);
		}
		/// <summary>
		/// 获取business列表
		/// </summary>
		/// <param name="status">状态1预订2订金3订单</param>
		/// <param name="stores">所属门店</param>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable storesturnovstatus(int status,int stores,int currentpage,int pagesize)
		{
		   // Status is bound as an Int; a value other than those the parameter comment lists
		   // matches no rows and gives an empty table.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@status",SqlDbType.Int,4,status),
					DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores)
				};
		   // Same shape as storesturnovhou, with turnov_status in place of turnov_houtype: filter,
		   // sort by id descending, then page through Getsealist.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"turnov] where [turnov_status]=@status and [turnov_stores]=@stores order by [id] desc",parms,currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回business列表
		/// </summary>
		/// <param name="status">状态1预订2订金3订单</param>
		/// <param name="stores">所属门店</param>
		/// <returns></returns>
		public static int storesturnovstatus(int status,int stores)
		{
		   // The names given to MakeInParam must match the @status and @stores placeholders in the
		   // query text.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@status",SqlDbType.Int,4,status),
					DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores)
				};
		   // Count that pairs with the status list above; for example, status 3 and store 7 count
		   // only rows where both columns hold exactly those values.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"turnov] where [turnov_status]=@status and [turnov_stores]=@stores",parms);
		}
		/// <summary>
		/// 获取business列表
		/// </summary>
		/// <param name="film">所属影楼</param>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable filmturnov(int film,int currentpage,int pagesize)
		{
		   // There is a single filter here: the film id, with no limit on store, city, type or
		   // status.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@film",SqlDbType.Int,4,film)
				};
		   // Lists turnov rows for one film id, highest id first, paged by Getsealist.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"turnov] where [turnov_film]=@film order by [id] desc",parms,currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回business列表
		/// </summary>
		/// <param name="film">所属影楼</param>
		/// <returns></returns>
		public static int filmturnov(int film)
		{
		   // Binds the same film parameter as the list overload.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@film",SqlDbType.Int,4,film)
				};
		   // Total for the film filter alone, the figure that goes with the film list above.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"turnov] where [turnov_film]=@film",parms);
		}
		/// <summary>
		/// 获取business列表
		/// </summary>
		/// <param name="types">类型id</param>
		/// <param name="film">所属影楼</param>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable filmturnovtypes(string types,int film,int currentpage,int pagesize)
		{
		   // Types stays a string bound as VarChar 50, even though the parameter comment calls it
		   // an id.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@types",SqlDbType.VarChar,50,types),
					DbHelper.MakeInParam("@film",SqlDbType.Int,4,film)
				};
		   // Matches type and film together, highest id first, paged.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"turnov] where [turnov_types]=@types and [turnov_film]=@film order by [id] desc",parms,currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回business列表
		/// </summary>
		/// <param name="types">类型id</param>
		/// <param name="film">所属影楼</param>
		/// <returns></returns>
		public static int filmturnovtypes(string types,int film)
		{
		   // Same parameters as the paged film-and-type query.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@types",SqlDbType.VarChar,50,types),
					DbHelper.MakeInParam("@film",SqlDbType.Int,4,film)
				};
		   // Count that pairs with filmturnovtypes; both must keep the same two conditions.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"turnov] where [turnov_types]=@types and [turnov_film]=@film",parms);
		}
		/// <summary>
		/// 获取business列表
		/// </summary>
		/// <param name="houtype">业务类型1婚礼2婚纱</param>
		/// <param name="film">所属影楼</param>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable filmturnovhou(int houtype,int film,int currentpage,int pagesize)
		{
		   // Houtype and film are both bound as 4-byte Ints.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@houtype",SqlDbType.Int,4,houtype),
					DbHelper.MakeInParam("@film",SqlDbType.Int,4,film)
				};
		   // Page of turnov rows for one houtype within one film, highest id first.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"turnov] where [turnov_houtype]=@houtype and [turnov_film]=@film order by [id] desc",parms,currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回business列表
		/// </summary>
		/// <param name="houtype">业务类型1婚礼2婚纱</param>
		/// <param name="film">所属影楼</param>
		/// <returns></returns>
		public static int filmturnovhou(int houtype,int film)
		{
		   // Mirrors the parameters of the paged version.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@houtype",SqlDbType.Int,4,houtype),
					DbHelper.MakeInParam("@film",SqlDbType.Int,4,film)
				};
		   // Count that pairs with filmturnovhou.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"turnov] where [turnov_houtype]=@houtype and [turnov_film]=@film",parms);
		}
		/// <summary>
		/// 获取business列表
		/// </summary>
		/// <param name="status">状态1预订2订金3订单</param>
		/// <param name="film">所属影楼</param>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable filmturnovstatus(int status,int film,int currentpage,int pagesize)
		{
		   // Status and film are bound as Ints.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@status",SqlDbType.Int,4,status),
					DbHelper.MakeInParam("@film",SqlDbType.Int,4,film)
				};
		   // Page of turnov rows with the given status within one film, highest id first.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"turnov] where [turnov_status]=@status and [turnov_film]=@film order by [id] desc",parms,currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回business列表
		/// </summary>
		/// <param name="status">状态1预订2订金3订单</param>
		/// <param name="film">所属影楼</param>
		/// <returns></returns>
		public static int filmturnovstatus(int status,int film)
		{
		   // Same parameters as the paged status-by-film query.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@status",SqlDbType.Int,4,status),
					DbHelper.MakeInParam("@film",SqlDbType.Int,4,film)
				};
		   // Count that pairs with filmturnovstatus.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"turnov] where [turnov_status]=@status and [turnov_film]=@film",parms);
		}
		/// <summary>
		/// 获取business列表
		/// </summary>
		/// <param name="city">所属城市</param>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable cityturnov(int city,int currentpage,int pagesize)
		{
		   // City is the only filter, so rows from every store and film in that city qualify.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@city",SqlDbType.Int,4,city)
				};
		   // Lists a city's turnov rows, highest id first, paged by Getsealist.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"turnov] where [turnov_city]=@city order by [id] desc",parms,currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回business列表
		/// </summary>
		/// <param name="city">所属城市</param>
		/// <returns></returns>
		public static int cityturnov(int city)
		{
		   // Same city parameter as the list overload.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@city",SqlDbType.Int,4,city)
				};
		   // Total turnov rows for the city, to go with the paged list.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"turnov] where [turnov_city]=@city",parms);
		}
		/// <summary>
		/// 获取business列表
		/// </summary>
		/// <param name="types">类型id</param>
		/// <param name="city">所属城市</param>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable cityturnovtypes(string types,int city,int currentpage,int pagesize)
		{
		   // Type bound as VarChar 50, city as Int.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@types",SqlDbType.VarChar,50,types),
					DbHelper.MakeInParam("@city",SqlDbType.Int,4,city)
				};
		   // Matches type and city together, highest id first, paged.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"turnov] where [turnov_types]=@types and [turnov_city]=@city order by [id] desc",parms,currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回business列表
		/// </summary>
		/// <param name="types">类型id</param>
		/// <param name="city">所属城市</param>
		/// <returns></returns>
		public static int cityturnovtypes(string types,int city)
		{
		   // Same parameters as the paged city-and-type query.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@types",SqlDbType.VarChar,50,types),
					DbHelper.MakeInParam("@city",SqlDbType.Int,4,city)
				};
		   // Count that pairs with cityturnovtypes.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"turnov] where [turnov_types]=@types and [turnov_city]=@city",parms);
		}
		/// <summary>
		/// 获取business列表
		/// </summary>
		/// <param name="houtype">业务类型1婚礼2婚纱</param>
		/// <param name="city">所属城市</param>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable cityturnovhou(int houtype,int city,int currentpage,int pagesize)
		{
		   // Houtype and city are both bound as Ints.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@houtype",SqlDbType.Int,4,houtype),
					DbHelper.MakeInParam("@city",SqlDbType.Int,4,city)
				};
		   // Page of turnov rows for one houtype within one city.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"turnov] where [turnov_houtype]=@houtype and [turnov_city]=@city order by [id] desc",parms,currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回business列表
		/// </summary>
		/// <param name="houtype">业务类型1婚礼2婚纱</param>
		/// <param name="city">所属城市</param>
		/// <returns></returns>
		public static int cityturnovhou(int houtype,int city)
		{
		   // Mirrors the paged version's parameters.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@houtype",SqlDbType.Int,4,houtype),
					DbHelper.MakeInParam("@city",SqlDbType.Int,4,city)
				};
		   // Count that pairs with cityturnovhou.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"turnov] where [turnov_houtype]=@houtype and [turnov_city]=@city",parms);
		}
		/// <summary>
		/// 获取business列表
		/// </summary>
		/// <param name="status">状态1预订2订金3订单</param>
		/// <param name="city">所属城市</param>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable cityturnovstatus(int status,int city,int currentpage,int pagesize)
		{
		   // Status and city are bound as Ints.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@status",SqlDbType.Int,4,status),
					DbHelper.MakeInParam("@city",SqlDbType.Int,4,city)
				};
		   // Page of turnov rows with the given status within one city, highest id first.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"turnov] where [turnov_status]=@status and [turnov_city]=@city order by [id] desc",parms,currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回business列表
		/// </summary>
		/// <param name="status">状态1预订2订金3订单</param>
		/// <param name="city">所属城市</param>
		/// <returns></returns>
		public static int cityturnovstatus(int status,int city)
		{
		   // Same parameters as the paged status-by-city query.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@status",SqlDbType.Int,4,status),
					DbHelper.MakeInParam("@city",SqlDbType.Int,4,city)
				};
		   // Count that pairs with cityturnovstatus.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"turnov] where [turnov_status]=@status and [turnov_city]=@city",parms);
		}
		/// <summary>
		/// 返回business列表
		/// </summary>
		/// <param name="sqlstrs">筛选sql</param>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable seaturnov(string sqlstrs,int currentpage,int pagesize)
		{
			// The caller's text goes directly after the fixed condition [id]>0, so it has to begin
			// with a connective such as " and " to form a valid WHERE clause; an empty string
			// lists every row with a positive id. No parameters are bound, so any values must
			// already be in the text.
			return DbHelper.Getsealist("select * from ["+Utils.prefix+"turnov] where [id]>0 "+sqlstrs+" order by [id] desc",currentpage,pagesize).Tables[0];
		}
		/// <summary>
		/// 返回business列表
		/// </summary>
		/// <param name="sqlstrs">筛选sql</param>
		/// <returns></returns>
		public static int seaturnov(string sqlstrs)
		{
			// Takes the same fragment as the list version of seaturnov, so passing identical text
			// to both keeps the total and the pages in step; the trailing empty string adds
			// nothing.
			return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"turnov] where [id]>0 "+sqlstrs+"");
		}
		/// <summary>
		/// 返回business列表
		/// </summary>
		/// <returns></returns>
		public static DataTable remturnov()
		{
		   // The user id comes from Utils.myid when the method runs, not from an argument, so the
		   // result follows whichever user that value identifies at the time.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@userid",SqlDbType.Int,4,Utils.myid)
				};
			// For each turnov assigned to that user with arrears on either side, a correlated
			// subquery takes its latest progre_times as protime. Sorting by protime ascending and
			// keeping TOP 3 returns the three whose latest progress is oldest. On SQL Server a
			// turnov with no progre rows gets a NULL protime, which sorts first: if A last
			// progressed on day 5, B on day 2 and C never, the order is C, B, A. No paging is
			// applied.
			return DbHelper.Getsealist("select top 3 (select top 1 [progre_times] from ["+Utils.prefix+"progre] where [progre_turnov]=["+Utils.prefix+"turnov].[id] order by [progre_times] desc) as protime,[id],[turnov_ownname],[turnov_ownarrears],[turnov_cusname],[turnov_cusarrears] from ["+Utils.prefix+"turnov] where ([turnov_ownarrears]>0 or [turnov_cusarrears]>0) and [turnov_pressuser]=@userid order by protime asc",parms).Tables[0];
		}

		/// <summary>
		/// 搜索business列表
		/// </summary>
		/// <param name="artid">查询id</param>
		/// <returns></returns>
		public static DataTable idturnov(int artid)
		{
		   // Single-id lookup; artid is bound as an Int.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)
				};
		   // Returns a table, not a row; an unknown id gives an empty table, so callers check the
		   // row count before reading row 0.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"turnov] where [id]=@artid",parms).Tables[0];
		}

		#region talent表
		/// <summary>
		/// 获取talent列表
		/// </summary>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable alltalent(int currentpage,int pagesize)
		{
		   // Pages through every talent row, highest id first, with no filter.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"talent] order by [id] desc",currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回talent列表
		/// </summary>
		/// <returns></returns>
		public static int alltalent()
		{
		   // Total talent rows, to go with the unfiltered list.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"talent]");
		}

		/// <summary>
		/// 搜索talent列表
		/// </summary>
		/// <param name="artid">查询id</param>
		/// <returns></returns>
		public static DataTable idtalent(int artid)
		{
		   // Id lookup for talent, same pattern as the other id* methods.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)
				};
		   // An unknown id gives an empty table rather than null.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"talent] where [id]=@artid",parms).Tables[0];
		}
        #endregion

		#region upfile表
		/// <summary>
		/// 获取upfile列表
		/// </summary>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable allupfile(int currentpage,int pagesize)
		{
		   // Pages through all upfile rows, highest id first.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"upfile] order by [id] desc",currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回upfile列表
		/// </summary>
		/// <returns></returns>
		public static int allupfile()
		{
		   // Total upfile rows, with no module or owner filter.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"upfile]");
		}
        /// <summary>
        /// 获取图片列表
        /// </summary>
        /// <param name="houseid">归属id</param>
        /// <param name="types">住宅模块</param>
        /// <param name="currentpage">页导航</param>
        /// <param name="pagesize">行数</param>
        /// <returns></returns>
        public static DataTable upfiletype(int types, int houseid, int currentpage, int pagesize)
        {
            // Arguments come in the order types, then houseid; both are bound as Ints.
            DbParameter[] parms = {
					DbHelper.MakeInParam("@types",SqlDbType.Int,4,types),
                    DbHelper.MakeInParam("@houseid",SqlDbType.Int,4,houseid)
				};
            // Matches on module and owning record id, highest id first, paged.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "upfile] where [upfile_Module]=@types and [upfile_artid]=@houseid order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获取户型图列表
        /// </summary>
        /// <param name="houseid">归属id</param>
        /// <param name="types">住宅模块</param>
        /// <param name="currentpage">页导航</param>
        /// <param name="pagesize">行数</param>
        /// <returns></returns>
        public static DataTable upfiletypes(int types, int houseid, int currentpage, int pagesize)
        {
            // Same two parameters as upfiletype.
            DbParameter[] parms = {
					DbHelper.MakeInParam("@types",SqlDbType.Int,4,types),
                    DbHelper.MakeInParam("@houseid",SqlDbType.Int,4,houseid)
				};
            // Adds an exact match on upfile_title against the literal in the query and, unlike the
            // other lists here, sorts by id ascending, so the earliest-added matching file comes
            // first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "upfile] where [upfile_Module]=@types and [upfile_artid]=@houseid and [upfile_title]='户型图' order by [id] asc", parms, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 返回图片列表
        /// </summary>
        /// <returns></returns>
        public static int upfiletype(int types, int houseid)
        {
            // Parameters match those of the paged upfiletype.
            DbParameter[] parms = {
					DbHelper.MakeInParam("@types",SqlDbType.Int,4,types),
                    DbHelper.MakeInParam("@houseid",SqlDbType.Int,4,houseid)
				};
            // Counts by module and owner only, with no title filter, so it is the total for
            // upfiletype, not for upfiletypes or upfilename.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "upfile] where [upfile_Module]=@types and [upfile_artid]=@houseid", parms);
        }

        /// <summary>
        /// 获取图片列表
        /// </summary>
        /// <param name="imgname">筛选名称</param>
        /// <param name="houseid">归属id</param>
        /// <param name="types">居间模块</param>
        /// <param name="currentpage">页导航</param>
        /// <param name="pagesize">行数</param>
        /// <returns></returns>
        public static DataTable upfilename(string imgname, int types, int houseid, int currentpage, int pagesize)
        {
            // Imgname is bound as VarChar 50, the other two as Ints.
            DbParameter[] parms = {
					DbHelper.MakeInParam("@imgname",SqlDbType.VarChar,50,imgname),
					DbHelper.MakeInParam("@types",SqlDbType.Int,4,types),
                    DbHelper.MakeInParam("@houseid",SqlDbType.Int,4,houseid)
				};
            // The title is compared with =, not LIKE, so only exact titles match, within the given
            // module and owner.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "upfile] where [upfile_title]=@imgname and [upfile_Module]=@types and [upfile_artid]=@houseid order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }

		/// <summary>
		/// 搜索upfile列表
		/// </summary>
		/// <param name="artid">查询id</param>
		/// <returns></returns>
		public static DataTable idupfile(int artid)
		{
		   // Id lookup for upfile.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)
				};
		   // An unknown id gives an empty table.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"upfile] where [id]=@artid",parms).Tables[0];
		}
	    #endregion

        #region stores表
		/// <summary>
		/// 获取stores列表
		/// </summary>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable allstores(int currentpage,int pagesize)
		{
		   // Pages through all stores, highest id first.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"stores] order by [id] desc",currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回stores列表
		/// </summary>
		/// <returns></returns>
		public static int allstores()
		{
		   // Total store rows, unfiltered.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"stores]");
		}
		/// <summary>
		/// 获取stores列表
		/// </summary>
		/// <param name="city">所属城市</param>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable storescity(int city,int currentpage,int pagesize)
		{
		   // City is bound as an Int.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@city",SqlDbType.Int,4,city)
				};
		   // Stores in one city, filtered on stores_city, highest id first, paged.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"stores] where [stores_city]=@city order by [id] desc",parms,currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回stores列表
		/// </summary>
		/// <param name="city">所属城市</param>
		/// <returns></returns>
		public static int storescity(int city)
		{
		   // Same city parameter as the paged overload.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@city",SqlDbType.Int,4,city)
				};
		   // Count that pairs with the paged storescity.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"stores] where [stores_city]=@city",parms);
		}
		/// <summary>
		/// 获取stores列表
		/// </summary>
		/// <param name="film">所属影楼</param>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable storesfilm(int film,int currentpage,int pagesize)
		{
		   // The film argument is compared with the stores_filmer column.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@film",SqlDbType.Int,4,film)
				};
		   // Stores for one film, highest id first, paged.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"stores] where [stores_filmer]=@film order by [id] desc",parms,currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回stores列表
		/// </summary>
		/// <param name="film">所属影楼</param>
		/// <returns></returns>
		public static int storesfilm(int film)
		{
		   // Same film parameter as the paged overload.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@film",SqlDbType.Int,4,film)
				};
		   // Count that pairs with the paged storesfilm.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"stores] where [stores_filmer]=@film",parms);
		}

		/// <summary>
		/// 搜索stores列表
		/// </summary>
		/// <param name="artid">查询id</param>
		/// <returns></returns>
		public static DataTable idstores(int artid)
		{
		   // Id lookup for stores.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)
				};
		   // An unknown id gives an empty table.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"stores] where [id]=@artid",parms).Tables[0];
		}
        #endregion

        #region linker表
		/// <summary>
		/// 获取linker列表
		/// </summary>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable alllinker(int currentpage,int pagesize)
		{
		   // Pages through all linker rows, highest id first.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"linker] order by [id] desc",currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回linker列表
		/// </summary>
		/// <returns></returns>
		public static int alllinker()
		{
		   // Total linker rows.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"linker]");
		}

		/// <summary>
		/// 搜索linker列表
		/// </summary>
		/// <param name="artid">查询id</param>
		/// <returns></returns>
		public static DataTable idlinker(int artid)
		{
		   // Id lookup for linker.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)
				};
		   // An unknown id gives an empty table.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"linker] where [id]=@artid",parms).Tables[0];
		}
        #endregion

        #region cityes表
		/// <summary>
		/// 获取cityes列表
		/// </summary>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable allcityes(int currentpage,int pagesize)
		{
		   // Pages through all cityes rows, highest id first.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"cityes] order by [id] desc",currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回cityes列表
		/// </summary>
		/// <returns></returns>
		public static int allcityes()
		{
		   // Total cityes rows.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"cityes]");
		}

		/// <summary>
		/// 获取cityes列表
		/// </summary>
		public static DataTable listcityes()
		{
			// Unpaged; returns every cityes row whose city_list is 0.
			return DbHelper.Getsealist("select * from ["+Utils.prefix+"cityes] where [city_list]=0 order by [id] desc").Tables[0];
		}

		/// <summary>
		/// 获取cityes列表
		/// </summary>
		public static DataTable lvelcityes()
		{
			// Complement of listcityes, for rows whose city_list is not 0; a NULL city_list
			// satisfies neither comparison, so such rows appear in neither list.
			return DbHelper.Getsealist("select * from ["+Utils.prefix+"cityes] where [city_list]<>0 order by [id] desc").Tables[0];
		}

		/// <summary>
		/// 搜索cityes列表
		/// </summary>
		/// <param name="artid">查询id</param>
		/// <returns></returns>
		public static DataTable idcityes(int artid)
		{
		   // Id lookup for cityes.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)
				};
		   // An unknown id gives an empty table.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"cityes] where [id]=@artid",parms).Tables[0];
		}
        #endregion

        #region announ表
		/// <summary>
		/// 获取announ列表
		/// </summary>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable allannoun(int currentpage,int pagesize)
		{
		   // Pages through all announ rows regardless of type.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"announ] order by [id] desc",currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回announ列表
		/// </summary>
		/// <returns></returns>
		public static int allannoun()
		{
		   // Total announ rows of every type.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"announ]");
		}
		/// <summary>
		/// 获取announ列表
		/// </summary>
		/// <param name="types">类型</param>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable allannoun(int types,int currentpage,int pagesize)
		{
		   // Type filter for announ, bound as an Int.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@types",SqlDbType.Int,4,types)
				};
		   // Overload of allannoun limited to one announ_type, highest id first, paged.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"announ] where [announ_type]=@types order by [id] desc",parms,currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回announ列表
		/// </summary>
		/// <param name="types">类型</param>
		/// <returns></returns>
		public static int allannoun(int types)
		{
		   // Same type parameter as the paged overload.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@types",SqlDbType.Int,4,types)
				};
		   // Count that pairs with the typed allannoun.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"announ] where [announ_type]=@types",parms);
		}

		/// <summary>
		/// 搜索announ列表
		/// </summary>
		/// <param name="artid">查询id</param>
		/// <returns></returns>
		public static DataTable idannoun(int artid)
		{
		   // Id lookup for announ.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)
				};
		   // An unknown id gives an empty table.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"announ] where [id]=@artid",parms).Tables[0];
		}
        #endregion

        #region filmer表
		/// <summary>
		/// 获取filmer列表
		/// </summary>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable allfilmer(int currentpage,int pagesize)
		{
		   // Pages through all filmer rows, highest id first.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"filmer] order by [id] desc",currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回filmer列表
		/// </summary>
		/// <returns></returns>
		public static int allfilmer()
		{
		   // Total filmer rows.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"filmer]");
		}
		/// <summary>
		/// 获取filmer列表
		/// </summary>
		/// <param name="city">所属城市</param>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable allfilmer(int city,int currentpage,int pagesize)
		{
		   // City is bound as an Int and compared with film_city.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@city",SqlDbType.Int,4,city)
				};
		   // Filmers in one city, highest id first, paged.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"filmer] where [film_city]=@city order by [id] desc",parms,currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回filmer列表
		/// </summary>
		/// <param name="city">所属城市</param>
		/// <returns></returns>
		public static int allfilmer(int city)
		{
		   // Same city parameter as the paged overload.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@city",SqlDbType.Int,4,city)
				};
		   // Count that pairs with the city-filtered allfilmer.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"filmer] where [film_city]=@city",parms);
		}
		/// <summary>
		/// 返回filmer列表
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="city">所属城市</param>
		/// <returns></returns>
		public static int repeatfilmer(string name,int city)
		{
		   // A null name is replaced with an empty string before binding, so the pattern below
		   // becomes '%%' and the call counts every filmer in the city with a non-null film_name.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@name",SqlDbType.VarChar,50,name ?? ""),
					DbHelper.MakeInParam("@city",SqlDbType.Int,4,city)
				};
		   // LIKE with % on both sides counts substring matches, so "ab" also counts "xaby"; the
		   // result is a number, and a caller can treat anything above 0 as a matching name in
		   // that city.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"filmer] where [film_name] like '%'+@name+'%' and [film_city]=@city",parms);
		}

		/// <summary>
		/// 搜索filmer列表
		/// </summary>
		/// <param name="artid">查询id</param>
		/// <returns></returns>
		public static DataTable idfilmer(int artid)
		{
		   // Id lookup for filmer.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)
				};
		   // An unknown id gives an empty table.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"filmer] where [id]=@artid",parms).Tables[0];
		}
        #endregion

        #region sectio表
		/// <summary>
		/// 获取sectio列表
		/// </summary>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable allsectio(int currentpage,int pagesize)
		{
		   // Pages through all sectio rows, highest id first.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"sectio] order by [id] desc",currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回sectio列表
		/// </summary>
		/// <returns></returns>
		public static int allsectio()
		{
		   // Total sectio rows.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"sectio]");
		}
		/// <summary>
		/// 获取sectio列表
		/// </summary>
		/// <param name="fiid">所属影楼id</param>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable allsectio(int fiid,int currentpage,int pagesize)
		{
		   // The fiid argument is compared with section_filmid.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@fiid",SqlDbType.Int,4,fiid)
				};
		   // Sectio rows for one film id, highest id first, paged.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"sectio] where [section_filmid]=@fiid order by [id] desc",parms,currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回sectio列表
		/// </summary>
		/// <param name="fiid">所属影楼id</param>
		/// <returns></returns>
		public static int allsectio(int fiid)
		{
		   // Same fiid parameter as the paged overload.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@fiid",SqlDbType.Int,4,fiid)
				};
		   // Count that pairs with the film-filtered allsectio.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"sectio] where [section_filmid]=@fiid",parms);
		}
		/// <summary>
		/// 获取sectio列表
		/// </summary>
		/// <param name="city">所属城市</param>
		/// <param name="currentpage">页导航</param>
		/// <param name="pagesize">行数</param>
		/// <returns></returns>
		public static DataTable citysectio(int city,int currentpage,int pagesize)
		{
		   // City is bound as an Int and compared with section_city.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@city",SqlDbType.Int,4,city)
				};
		   // Sectio rows for one city, highest id first, paged.
		   return DbHelper.Getsealist("select * from ["+Utils.prefix+"sectio] where [section_city]=@city order by [id] desc",parms,currentpage,pagesize).Tables[0];
		}

		/// <summary>
		/// 返回sectio列表
		/// </summary>
		/// <param name="city">所属城市</param>
		/// <returns></returns>
		public static int citysectio(int city)
		{
		   // Same city parameter as the paged overload.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@city",SqlDbType.Int,4,city)
				};
		   // Count that pairs with citysectio.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"sectio] where [section_city]=@city",parms);
		}
		/// <summary>
		/// 返回sectio列表
		/// </summary>
		/// <param name="sort">档次</param>
		/// <returns></returns>
		public static int sortsectio(int sort)
		{
		   // Sort is bound as an Int and compared with section_sort.
		   DbParameter[] parms = {
					DbHelper.MakeInParam("@sort",SqlDbType.Int,4,sort)
				};
		   // Count only, with no matching list overload: the number of sectio rows whose
		   // section_sort equals the argument, or 0 if none do.
		   return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"sectio] where [section_sort]=@sort",parms);
		}
        #endregion

    }
}
