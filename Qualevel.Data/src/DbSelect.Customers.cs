/*
 * Builds paged listings and matching totals of rows from the prefixed custom table, each filtered
 * on a fixed set of integer columns. Every filter comes as a pair. One method returns a DataTable:
 * it passes a select ordered by id descending, plus the page number and size, to
 * DbHelper.Getsealist. The other returns an int: it runs the same WHERE clause as count(*) through
 * DbHelper.Getnumber. A caller shows rows from the first and sizes its pager from the second, so
 * both halves of a pair must keep identical conditions. Nothing is cached, and each call is one
 * query.
 */
using System.Data;
using System.Data.Common;
using Qualevel.Common;
namespace Qualevel.Data
{
    public partial class DbSelect
    {
        #region 所有客源查询
        /// <summary>
        /// Page of rows whose custom_retypes equals retypes, in descending id order. It pairs with
        /// the one-argument overload below, which counts the same rows.
        /// </summary>
        public static DataTable allcustomy(int retypes, int currentpage, int pagesize)
        {
            // Every filter value in this class goes in as a SqlDbType.Int parameter of size 4.
            // Only Utils.prefix is concatenated into the SQL text.
            DbParameter[] parms = { DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4, retypes) };
            // Getsealist returns a DataSet, and only its first table is handed back. If no table
            // came back, Tables[0] would throw instead of returning an empty page.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_retypes]=@retypes order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// Total for the same retypes filter as the paged overload above. count(*) yields 0, not an
        /// empty result, when nothing matches.
        /// </summary>
        public static int allcustomy(int retypes)
        {
            DbParameter[] parms = { DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4, retypes) };
            // This WHERE clause must stay identical to the one in the paged query, or the page
            // count and the listed rows disagree.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_retypes]=@retypes", parms);
        }
        #endregion
        #region 公有客源查询
        /// <summary>
        /// Rows with state 0, no owner (userid 0) and a positive city. Example: state 0, userid 0,
        /// city 5 lands here, while city 0 or -1 goes to domcustom.
        /// </summary>
        public static DataTable pubcustom(int currentpage, int pagesize)
        {
            // There are no parameters, because every condition is a literal, so only the overload
            // of Getsealist without a parameter array is used.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_state]=0 and [custom_userid]=0 and [custom_city]>0 order by [id] desc", currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// Counts exactly the rows pubcustom pages through. Its three literal conditions must match
        /// the select above.
        /// </summary>
        public static int pubcustom()
        {
            // Rows owned by any user (userid other than 0) are excluded here and from domcustom
            // alike.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_state]=0 and [custom_userid]=0 and [custom_city]>0");
        }
        #endregion
        #region 公有客源查询
        /// <summary>
        /// Same as pubcustom except custom_city &lt;= 0. The two sets never overlap, and a row
        /// whose city is NULL satisfies neither comparison in SQL, so it appears in neither.
        /// </summary>
        public static DataTable domcustom(int currentpage, int pagesize)
        {
            // The only difference from the pubcustom select is the city test. Changing one
            // condition without the other lets rows fall between or into both lists.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_state]=0 and [custom_userid]=0 and [custom_city]<=0 order by [id] desc", currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// Count partner of domcustom, with the same three literal conditions.
        /// </summary>
        public static int domcustom()
        {
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_state]=0 and [custom_userid]=0 and [custom_city]<=0");
        }
        #endregion
        #region select customer of all sql methed
        /*过滤城市*/
        public static DataTable citycustom(int city, int currentpage, int pagesize)
        {
            // City-only filter, with no state, type or layout conditions. A call with three ints
            // resolves here (city, page, size), while a call with two ints resolves to the
            // city-and-state count below.
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@city", SqlDbType.Int, 4,city)};
            // The filter is an exact match on custom_city, so city 0 returns only rows stored with
            // 0, not every city.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_city]=@city order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// Counts all rows for one city, whatever their state, owner or type.
        /// </summary>
        public static int citycustom(int city)
        {
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@city", SqlDbType.Int, 4,city)};
            // Pairs with the three-argument paged citycustom and uses the same single condition.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_city]=@city", parms);
        }

        /*过滤城市所有状态*/
        public static DataTable citycustom(int city, int state, int currentpage, int pagesize)
        {
            // City plus state filter. Both values are int parameters, and the SQL text names them
            // by placeholder.
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@city", SqlDbType.Int, 4,city),
                    DbHelper.MakeInParam("@state", SqlDbType.Int, 4,state)
                    };
            // Example: city 3, state 1 returns rows where custom_state = 1 and custom_city = 3, in
            // pages of pagesize.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_city]=@city order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// Takes two ints, so it is the count matching the four-argument paged city-and-state
        /// query, not a page request.
        /// </summary>
        public static int citycustom(int city, int state)
        {
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@city", SqlDbType.Int, 4,city),
                    DbHelper.MakeInParam("@state", SqlDbType.Int, 4,state)
                    };
            // Same two conditions as the paged query above, so the total matches its rows.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_city]=@city", parms);
        }
        /*过滤城市所有状态客源类型*/
        public static DataTable citycustoms(int city, int state, int retypes, int currentpage, int pagesize)
        {
            // Adds custom_retypes to the city and state filter. The trailing s in these names
            // marks the overloads that always include state.
            DbParameter[] parms ={ 
                    DbHelper.MakeInParam("@city", SqlDbType.Int, 4,city),
                    DbHelper.MakeInParam("@state", SqlDbType.Int, 4,state),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes)
                    };
            // All three conditions are ANDed, so a row must match city, state and retypes exactly.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_city]=@city and [custom_retypes]=@retypes order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// Three ints select this count. Example: citycustoms(3, 1, 2) counts rows with state 1,
        /// city 3, retypes 2.
        /// </summary>
        public static int citycustoms(int city, int state, int retypes)
        {
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@city", SqlDbType.Int, 4,city),
                    DbHelper.MakeInParam("@state", SqlDbType.Int, 4,state),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes)
                    };
            // The WHERE clause mirrors the paged citycustoms with three filters.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_city]=@city and [custom_retypes]=@retypes", parms);
        }
        /*过滤城市所有状态客源类型及户型*/
        public static DataTable citycustoms(int city, int state, int retypes, int houtype, int currentpage, int pagesize)
        {
            // The most specific city filter: state, retypes and custom_houtype all required
            // alongside city.
            DbParameter[] parms ={ 
                    DbHelper.MakeInParam("@city", SqlDbType.Int, 4,city),
                    DbHelper.MakeInParam("@state", SqlDbType.Int, 4,state),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes),
                    DbHelper.MakeInParam("@houtype", SqlDbType.Int, 4,houtype)};
            // It has six parameters in total. The last two are always page number and page size,
            // passed through unchanged and not checked here.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_city]=@city and [custom_retypes]=@retypes and [custom_houtype]=@houtype order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// Four ints select this count. Note that citycustoms with four ints never means three
        /// filters plus paging, because that paged form takes five.
        /// </summary>
        public static int citycustoms(int city, int state, int retypes, int houtype)
        {
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@city", SqlDbType.Int, 4,city),
                    DbHelper.MakeInParam("@state", SqlDbType.Int, 4,state),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes),
                    DbHelper.MakeInParam("@houtype", SqlDbType.Int, 4,houtype)};
            // Same four conditions as the paged query directly above.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_city]=@city and [custom_retypes]=@retypes and [custom_houtype]=@houtype", parms);
        }
        /*过滤城市客源类型及户型*/
        public static DataTable citycustomy(int city, int retypes, int houtype, int currentpage, int pagesize)
        {
            // The y-suffixed city methods drop the state test. Rows of every state match as long
            // as city, retypes and houtype match.
            DbParameter[] parms ={ 
                    DbHelper.MakeInParam("@city", SqlDbType.Int, 4,city),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes),
                    DbHelper.MakeInParam("@houtype", SqlDbType.Int, 4,houtype)};
            // Without a state condition, this set is a superset of the matching citycustoms rows
            // for any single state.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_city]=@city and [custom_retypes]=@retypes and [custom_houtype]=@houtype order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// Count partner with three ints. A three-int call to citycustomy runs this houtype count,
        /// not a page: the paged retypes-only form takes four ints.
        /// </summary>
        public static int citycustomy(int city, int retypes, int houtype)
        {
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@city", SqlDbType.Int, 4,city),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes),
                    DbHelper.MakeInParam("@houtype", SqlDbType.Int, 4,houtype)};
            // Same three conditions as the paged citycustomy with houtype.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_city]=@city and [custom_retypes]=@retypes and [custom_houtype]=@houtype", parms);
        }
        /*过滤城市客源类型*/
        public static DataTable citycustomy(int city, int retypes, int currentpage, int pagesize)
        {
            // City and retypes only, again with no state test. The four-int signature here means
            // (city, retypes, page, size).
            DbParameter[] parms ={ 
                    DbHelper.MakeInParam("@city", SqlDbType.Int, 4,city),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes)
                    };
            // Since citycustomy with five ints adds houtype, dropping an argument silently
            // switches to this broader query instead of failing.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_city]=@city and [custom_retypes]=@retypes order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// Two ints select this count of city and retypes rows across all states.
        /// </summary>
        public static int citycustomy(int city, int retypes)
        {
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@city", SqlDbType.Int, 4,city),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes)
                    };
            // Mirrors the paged city and retypes select above.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_city]=@city and [custom_retypes]=@retypes", parms);
        }


        /*过滤片区*/
        public static DataTable filmcustom(int film, int currentpage, int pagesize)
        {
            // The film methods repeat the city set with custom_film as the location column. The
            // overload shapes and argument orders are the same.
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@film", SqlDbType.Int, 4,film)};
            // Exact match on custom_film, ordered by id descending, one page at a time.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_film]=@film order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// Counts every row in the given film regardless of state or type.
        /// </summary>
        public static int filmcustom(int film)
        {
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@film", SqlDbType.Int, 4,film)
                    };
            // Same single condition as the paged filmcustom above.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_film]=@film", parms);
        }
        /*过滤片区所有状态*/
        public static DataTable filmcustom(int film, int state, int currentpage, int pagesize)
        {
            // Film and state filter. Three ints mean (film, page, size); two or four ints mean
            // this filter.
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@film", SqlDbType.Int, 4,film),
                    DbHelper.MakeInParam("@state", SqlDbType.Int, 4,state)
                    };
            // Example: film 4, state 0 lists rows where custom_state = 0 and custom_film = 4.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_film]=@film order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// Count partner of the four-argument paged filmcustom.
        /// </summary>
        public static int filmcustom(int film, int state)
        {
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@film", SqlDbType.Int, 4,film),
                    DbHelper.MakeInParam("@state", SqlDbType.Int, 4,state)
                    };
            // Keep in step with the film and state select above.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_film]=@film", parms);
        }
        /*过滤片区所有状态客源类型*/
        public static DataTable filmcustoms(int film, int state, int retypes, int currentpage, int pagesize)
        {
            // Film, state and retypes, all ANDed.
            DbParameter[] parms ={ 
                    DbHelper.MakeInParam("@film", SqlDbType.Int, 4,film),
                    DbHelper.MakeInParam("@state", SqlDbType.Int, 4,state),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes)
                    };
            // Pages through rows matching all three values.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_film]=@film and [custom_retypes]=@retypes order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// Three ints pick this count rather than any paged overload.
        /// </summary>
        public static int filmcustoms(int film, int state, int retypes)
        {
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@film", SqlDbType.Int, 4,film),
                    DbHelper.MakeInParam("@state", SqlDbType.Int, 4,state),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes)
                    };
            // Mirrors the three-filter paged film query.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_film]=@film and [custom_retypes]=@retypes", parms);
        }
        /*过滤片区所有状态客源类型及户型*/
        public static DataTable filmcustoms(int film, int state, int retypes, int houtype, int currentpage, int pagesize)
        {
            // Film, state, retypes and houtype. The last two of the six ints are paging.
            DbParameter[] parms ={ 
                    DbHelper.MakeInParam("@film", SqlDbType.Int, 4,film),
                    DbHelper.MakeInParam("@state", SqlDbType.Int, 4,state),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes),
                    DbHelper.MakeInParam("@houtype", SqlDbType.Int, 4,houtype)};
            // Every one of the four conditions must hold for a row to appear.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_film]=@film and [custom_retypes]=@retypes and [custom_houtype]=@houtype order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// Four-filter count matching the query above.
        /// </summary>
        public static int filmcustoms(int film, int state, int retypes, int houtype)
        {
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@film", SqlDbType.Int, 4,film),
                    DbHelper.MakeInParam("@state", SqlDbType.Int, 4,state),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes),
                    DbHelper.MakeInParam("@houtype", SqlDbType.Int, 4,houtype)};
            // Same WHERE clause as the six-argument paged filmcustoms.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_film]=@film and [custom_retypes]=@retypes and [custom_houtype]=@houtype", parms);
        }
        /*过滤片区客源类型及户型*/
        public static DataTable filmcustomy(int film, int retypes, int houtype, int currentpage, int pagesize)
        {
            // Film, retypes and houtype, with state ignored, following the y-suffix pattern.
            DbParameter[] parms ={ 
                    DbHelper.MakeInParam("@film", SqlDbType.Int, 4,film),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes),
                    DbHelper.MakeInParam("@houtype", SqlDbType.Int, 4,houtype)};
            // Rows of any state are included.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_film]=@film and [custom_retypes]=@retypes and [custom_houtype]=@houtype order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// Three ints run this houtype count. The paged film and retypes form needs four ints.
        /// </summary>
        public static int filmcustomy(int film, int retypes, int houtype)
        {
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@film", SqlDbType.Int, 4,film),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes),
                    DbHelper.MakeInParam("@houtype", SqlDbType.Int, 4,houtype)};
            // Matches the paged filmcustomy with houtype.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_film]=@film and [custom_retypes]=@retypes and [custom_houtype]=@houtype", parms);
        }
        /*过滤片区客源类型*/
        public static DataTable filmcustomy(int film, int retypes, int currentpage, int pagesize)
        {
            // Film and retypes only. Here the four ints are (film, retypes, page, size).
            DbParameter[] parms ={ 
                    DbHelper.MakeInParam("@film", SqlDbType.Int, 4,film),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes)
                    };
            // This is a broader set than the houtype variant because no layout condition is
            // applied.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_film]=@film and [custom_retypes]=@retypes order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// Two-int count for film and retypes across all states.
        /// </summary>
        public static int filmcustomy(int film, int retypes)
        {
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@film", SqlDbType.Int, 4,film),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes)
                    };
            // Same conditions as the paged query above.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_film]=@film and [custom_retypes]=@retypes", parms);
        }
        /*过滤商圈过滤*/
        public static DataTable storescustom(int stores, int currentpage, int pagesize)
        {
            // The stores methods repeat the city and film pattern on custom_stores.
            DbParameter[] parms ={
                DbHelper.MakeInParam("@stores",SqlDbType.Int, 4,stores)
            };
            // Exact match on custom_stores, newest id first by ordering, one page at a time.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_stores]=@stores order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// Counts every row for one stores value.
        /// </summary>
        public static int storescustom(int stores)
        {
            DbParameter[] parms ={
                DbHelper.MakeInParam("@stores",SqlDbType.Int, 4,stores)
            };
            // Same single condition as the paged storescustom.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_stores]=@stores", parms);
        }
        /*过滤商圈所有状态*/
        public static DataTable storescustom(int stores, int state, int currentpage, int pagesize)
        {
            // Stores and state. Three ints would instead select the paged stores-only overload.
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@stores", SqlDbType.Int, 4,stores),
                    DbHelper.MakeInParam("@state", SqlDbType.Int, 4,state)
                    };
            // Example: stores 2, state 1 lists rows where custom_state = 1 and custom_stores = 2.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_stores]=@stores order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// Count partner taking two ints.
        /// </summary>
        public static int storescustom(int stores, int state)
        {
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@stores", SqlDbType.Int, 4,stores),
                    DbHelper.MakeInParam("@state", SqlDbType.Int, 4,state)
                    };
            // Keep identical to the stores and state select.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_stores]=@stores", parms);
        }
        /*过滤商圈所有状态客源类型*/
        public static DataTable storescustoms(int stores, int state, int retypes, int currentpage, int pagesize)
        {
            // Stores, state and retypes, all required.
            DbParameter[] parms ={ 
                    DbHelper.MakeInParam("@stores", SqlDbType.Int, 4,stores),
                    DbHelper.MakeInParam("@state", SqlDbType.Int, 4,state),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes)
                    };
            // Pages through rows matching all three filters.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_stores]=@stores and [custom_retypes]=@retypes order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// Three-int count for the same filter set.
        /// </summary>
        public static int storescustoms(int stores, int state, int retypes)
        {
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@stores", SqlDbType.Int, 4,stores),
                    DbHelper.MakeInParam("@state", SqlDbType.Int, 4,state),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes)
                    };
            // Mirrors the paged storescustoms with three filters.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_stores]=@stores and [custom_retypes]=@retypes", parms);
        }
        /*过滤商圈所有状态客源类型及户型*/
        public static DataTable storescustoms(int stores, int state, int retypes, int houtype, int currentpage, int pagesize)
        {
            // Adds houtype. Six ints, with paging last.
            DbParameter[] parms ={ 
                    DbHelper.MakeInParam("@stores", SqlDbType.Int, 4,stores),
                    DbHelper.MakeInParam("@state", SqlDbType.Int, 4,state),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes),
                    DbHelper.MakeInParam("@houtype", SqlDbType.Int, 4,houtype)};
            // All four conditions are ANDed.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_stores]=@stores and [custom_retypes]=@retypes and [custom_houtype]=@houtype order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// Four-int count matching the paged query above.
        /// </summary>
        public static int storescustoms(int stores, int state, int retypes, int houtype)
        {
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@stores", SqlDbType.Int, 4,stores),
                    DbHelper.MakeInParam("@state", SqlDbType.Int, 4,state),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes),
                    DbHelper.MakeInParam("@houtype", SqlDbType.Int, 4,houtype)};
            // Same WHERE clause as the six-argument paged storescustoms.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_stores]=@stores and [custom_retypes]=@retypes and [custom_houtype]=@houtype", parms);
        }
        /*过滤商圈客源类型及户型*/
        public static DataTable storescustomy(int stores, int retypes, int houtype, int currentpage, int pagesize)
        {
            // State is ignored, and stores, retypes and houtype are required.
            DbParameter[] parms ={ 
                    DbHelper.MakeInParam("@stores", SqlDbType.Int, 4,stores),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes),
                    DbHelper.MakeInParam("@houtype", SqlDbType.Int, 4,houtype)};
            // Includes rows in every state.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_stores]=@stores and [custom_retypes]=@retypes and [custom_houtype]=@houtype order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// Three ints run this houtype count, not the paged retypes form, which takes four.
        /// </summary>
        public static int storescustomy(int stores, int retypes, int houtype)
        {
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@stores", SqlDbType.Int, 4,stores),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes),
                    DbHelper.MakeInParam("@houtype", SqlDbType.Int, 4,houtype)};
            // Matches the paged storescustomy with houtype.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_stores]=@stores and [custom_retypes]=@retypes and [custom_houtype]=@houtype", parms);
        }
        /*过滤商圈客源类型*/
        public static DataTable storescustomy(int stores, int retypes, int currentpage, int pagesize)
        {
            // Stores and retypes, with the four ints read as (stores, retypes, page, size).
            DbParameter[] parms ={ 
                    DbHelper.MakeInParam("@stores", SqlDbType.Int, 4,stores),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes)
                    };
            // This is broader than the houtype variant because the layout is unconstrained.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_stores]=@stores and [custom_retypes]=@retypes order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// Two-int count across all states.
        /// </summary>
        public static int storescustomy(int stores, int retypes)
        {
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@stores", SqlDbType.Int, 4,stores),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes)
                    };
            // Same two conditions as the paged query above.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_stores]=@stores and [custom_retypes]=@retypes", parms);
        }

        /*过滤用户*/
        public static DataTable usercustom(int userid, int currentpage, int pagesize)
        {
            // Rows assigned to one user. userid 0 returns the unowned rows, which include
            // everything pubcustom and domcustom list.
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@userid", SqlDbType.Int, 4,userid)};
            // Exact match on custom_userid, ordered by id descending.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_userid]=@userid order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// Counts all rows for the user, whatever their state.
        /// </summary>
        public static int usercustom(int userid)
        {
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@userid", SqlDbType.Int, 4,userid)
                    };
            // Same condition as the paged usercustom.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_userid]=@userid", parms);
        }
        /*过滤用户所有状态*/
        public static DataTable usercustom(int userid, int state, int currentpage, int pagesize)
        {
            // User and state. Three ints mean (userid, page, size), and two ints select the count
            // below.
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@userid", SqlDbType.Int, 4,userid),
                    DbHelper.MakeInParam("@state", SqlDbType.Int, 4,state)
                    };
            // Example: userid 7, state 0 lists rows where custom_state = 0 and custom_userid = 7.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_userid]=@userid order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// Count partner of the four-argument paged usercustom.
        /// </summary>
        public static int usercustom(int userid, int state)
        {
            DbParameter[] parms ={
                    DbHelper.MakeInParam("@userid", SqlDbType.Int, 4,userid),
                    DbHelper.MakeInParam("@state", SqlDbType.Int, 4,state)
                    };
            // Keep in step with the user and state select above.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_userid]=@userid", parms);
        }
        /*过滤用户所有状态客源类型*/
        public static DataTable usercustoms(int userid, int state, int retypes, int currentpage, int pagesize)
        {
            // User, state and retypes, all ANDed. Only a paged form of this filter exists in this
            // class.
            DbParameter[] parms ={ 
                    DbHelper.MakeInParam("@userid", SqlDbType.Int, 4,userid),
                    DbHelper.MakeInParam("@state", SqlDbType.Int, 4,state),
                    DbHelper.MakeInParam("@retypes", SqlDbType.Int, 4,retypes)
                    };
            // Pages through the user's rows of one state and retypes, with page number and size
            // passed straight to Getsealist.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "custom] where [custom_state]=@state and [custom_userid]=@userid and [custom_retypes]=@retypes order by [id] desc", parms, currentpage, pagesize).Tables[0];
        }
        #endregion
    }
}
