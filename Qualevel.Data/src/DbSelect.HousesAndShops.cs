/*
 * Read-only query helpers on the partial DbSelect class for two tables whose names start with
 * Utils.prefix: houser and retail, with lookups into the matching estate and admins tables. Each
 * static method builds a SQL string, usually with values bound through DbHelper.MakeInParam, and
 * passes it either to DbHelper.Getsealist, taking its first table, or to DbHelper.Getnumber for a
 * count. Many listings come as overload pairs: a DataTable version that forwards currentpage and
 * pagesize, and an int version with the same WHERE clause returning the row total, so a caller can
 * page and count together. Listing order often comes from Struser.orders appended after the
 * filter, which the count versions leave out. No state is kept between calls.
 */
namespace Qualevel.Data
{
  using System;
  using System.Data;
  using System.Data.SqlClient;
  using System.Data.Common;
  using Qualevel.Common;

  public partial class DbSelect
  {
    /// <summary>
    /// Finds houser rows of one house_type whose pinyin, pinyin abbreviation or address contains
    /// the given text, adding the estate name and the admin name for each row.
    /// </summary>
    public static DataTable PYhouser(string pinyin,int types)
    {
      // A null search text becomes an empty string, and the parameter size is at least 1, so empty
      // input still makes a valid NVarChar parameter. For example, "bj" gives size 2, and "" gives
      // size 1 with value "", which turns each LIKE into '%%' and matches every non-null column
      // value.
      DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@pinyin", SqlDbType.NVarChar, Math.Max(1, (pinyin ?? "").Length), pinyin ?? "") };
      // The two correlated subqueries use top 1, so several estate or admin rows with the same id
      // still yield one value, and a missing match yields NULL in estatename or username. The
      // integer types is joined into the text directly, while the search text goes through
      // @pinyin. Struser.orders is appended last, so whatever it holds must be valid after the
      // WHERE clause.
      return DbHelper.Getsealist("select [id],[house_title],[house_address],[house_thisno],[house_lot],[house_decor],[house_propertype],[house_pricetype],[house_toward],[house_proadm],[house_proice],[house_proicetype],[house_pronat],[house_area],[house_spartroom],[house_sparthall],[house_bath],[house_balcony],[house_price],[house_floor],[house_allfloor],[house_userid],[house_esid],[house_reftimes],[house_times],[house_payme],"
            +"(select top 1 [estate_name] from ["+Utils.prefix+"estate] where [id]=["+Utils.prefix+"houser].[house_nearby]) as estatename,"
            +"(select top 1 [myadm_myname] from ["+Utils.prefix+"admins] where [id]=["+Utils.prefix+"houser].[house_userid]) as username"
            +" from ["+Utils.prefix+"houser] where [house_type]="+types+" and ([house_pinyin] like '%'+@pinyin+'%' or [house_pinyinabb] like '%'+@pinyin+'%' or [house_address] like '%'+@pinyin+'%')"+Struser.orders, myParms).Tables[0];
    }
    /// <summary>
    /// Counts houser rows of one house_type, with newsql appended as written after that filter. The
    /// caller's text must continue the WHERE clause, for example by starting with "and", or the
    /// statement will not parse; an empty newsql counts the whole type.
    /// </summary>
    public static int saechhouser(string newsql,int types)
    {
        return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "houser] where [house_type]="+types+" "+newsql+"");
    }
    /// <summary>
    /// Lists houses whose total price falls in the range above stapr and up to endpr, which are in
    /// the same unit as a '万/套' price. Only rows whose house_pricetype is one of the two labels in
    /// the query can match.
    /// </summary>
    public static DataTable prihouse(int stapr, int endpr, int currentpage, int pagesize)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@stapr", SqlDbType.Int, 4, stapr), DbHelper.MakeInParam("@endpr", SqlDbType.Int, 4, endpr) };
        // A '万/套' row compares house_price directly, and a '元/㎡' row compares price times area
        // against the bound times 10000. Example with stapr 100 and endpr 200: a 150 '万/套' row
        // passes, and a '元/㎡' row priced 20000 over area 80 gives 1600000, which is above 1000000
        // and at most 2000000, so it passes too. The lower bound is exclusive and the upper is
        // inclusive. @stapr*10000 is int arithmetic in SQL Server, so bounds above 214748 exceed
        // the int range.
        return DbHelper.Getsealist("select * from [" + Utils.prefix + "houser] where (([house_price]>@stapr and [house_pricetype]='万/套') or ([house_price]*[house_area]>(@stapr*10000) and [house_pricetype]='元/㎡')) and (([house_price]<=@endpr and [house_pricetype]='万/套') or ([house_price]*[house_area]<=(@endpr*10000) and [house_pricetype]='元/㎡'))"+Struser.orders, myParms, currentpage, pagesize).Tables[0];
    }
    /// <summary>
    /// Count counterpart of the paged prihouse overload. Its WHERE clause must stay identical to
    /// the listing's so page totals agree; only the ordering is left out.
    /// </summary>
    public static int prihouse(int stapr, int endpr)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@stapr", SqlDbType.Int, 4, stapr), DbHelper.MakeInParam("@endpr", SqlDbType.Int, 4, endpr) };
        return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "houser] where (([house_price]>@stapr and [house_pricetype]='万/套') or ([house_price]*[house_area]>(@stapr*10000) and [house_pricetype]='元/㎡')) and (([house_price]<=@endpr and [house_pricetype]='万/套') or ([house_price]*[house_area]<=(@endpr*10000) and [house_pricetype]='元/㎡'))", myParms);
    }
    public static int todayhouse()
    {
        // The start bound is today's date at 00:00:01, built from DateTime.Now and parsed back, so
        // a row stamped exactly at midnight is not counted. The end bound is parsed from
        // Utils.GetDateTime. DateTime.Parse throws a FormatException before any query runs if a
        // string cannot be read.
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@endtimes", SqlDbType.DateTime, 8, DateTime.Parse(Utils.GetDateTime())), DbHelper.MakeInParam("@statimes", SqlDbType.DateTime, 8, DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd 00:00:01"))) };
        // Only house_type 0 is counted, and both time bounds are inclusive.
        return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "houser] where [house_type]=0 and [house_times]>=@statimes and [house_times]<=@endtimes", myParms);
    }
    public static DataTable remhouse(int remtime)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@remtime", SqlDbType.Int, 4, remtime) };
        // DateDiff(day, …) counts calendar-day boundaries, so with remtime 3 a row refreshed three
        // calendar days ago qualifies whatever the hour. Rows with a NULL house_reftimes give a
        // NULL difference and are left out. At most four rows are returned, the most recently
        // refreshed first, and this ordering is fixed rather than taken from Struser.orders.
        return DbHelper.Getsealist("select top 4 * from [" + Utils.prefix + "houser] where DateDiff(day,[house_reftimes],getdate())>=@remtime and [house_type]=0 order by [house_reftimes] desc", myParms).Tables[0];
    }
    public static DataTable domhouse(int currentpage,int pagesize)
    {
        // Matches house_type 1 or 4 with house_userid 0 and a house_city of zero or less, newest
        // id first. The count overload below must use the same filter.
        return DbHelper.Getsealist("select * from [" + Utils.prefix + "houser] where ([house_type]=1 or [house_type]=4) and [house_userid]=0 and [house_city]<=0 order by [id] desc",currentpage,pagesize).Tables[0];
    }
    public static int domhouse()
    {
        return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "houser] where ([house_type]=1 or [house_type]=4) and [house_userid]=0 and [house_city]<=0");
    }
    public static DataTable idhouse(int artid)
    {
      DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@artid", SqlDbType.Int, 4, artid) };
      // Returns the single houser row with this id, or an empty table when none exists.
      return DbHelper.Getsealist("select * from [" + Utils.prefix + "houser] where [id]=@artid", myParms).Tables[0];
    }
    public static DataTable allnoruler()
    {
        // Ordered by id descending and sent with page arguments 0 and 1. Which rows come back
        // depends on how Getsealist pages, but the highest id sorts first.
        return DbHelper.Getsealist("select [id] from [" + Utils.prefix + "retail] order by [id] desc",0,1).Tables[0];
    }
    public static DataTable citynoruler(int city)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@city", SqlDbType.Int, 4, city)};
        // Same descending id lookup as allnoruler, limited to one retail_city value bound through
        // @city.
        return DbHelper.Getsealist("select [id] from [" + Utils.prefix + "retail] where [retail_city]=@city order by [id] desc",myParms,0,1).Tables[0];
    }
    public static DataTable storesnoruler(int stores)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@stores", SqlDbType.Int, 4, stores) };
        // Same descending id lookup, limited to one retail_stores value.
        return DbHelper.Getsealist("select [id] from [" + Utils.prefix + "retail] where [retail_stores]=@stores order by [id] desc",myParms,0,1).Tables[0];
    }
    /// <summary>
    /// Builds a houser id query for the admins found by nameadmin(name), falling back to the given
    /// user id. It reads the "id" column of each row that nameadmin returns.
    /// </summary>
    public static DataTable usernoruler(string name, int user)
    {
        string wherehouser = "";
        DataTable dt = nameadmin(name);
        foreach (DataRow dr in dt.Rows)
        {
            // Each admin id adds one "[house_userid]=id or" term. With ids 5 and 9 the text is "
            // [house_userid]=5 or [house_userid]=9 or".
            wherehouser += " [house_userid]=" + dr["id"].ToString() + " or";
        }
        // Utils.isNull decides between the name-derived filter and the fallback on the user
        // argument; the string stays empty when nameadmin returned no rows.
        if (!Utils.isNull(wherehouser))
        {
            // Remove(Length - 2) cuts the trailing "or" from the last term, so the example becomes
            // " [house_userid]=5 or [house_userid]=9 ", a complete OR chain. The result is ordered
            // by id descending with page arguments 0 and 1.
            return DbHelper.Getsealist("select [id] from [" + Utils.prefix + "houser] where " + wherehouser.Remove(wherehouser.Length - 2) + " order by [id] desc",0,1).Tables[0];
        }
        else
        {
            // Fallback filter on the integer user argument alone, with the same ordering and page
            // arguments.
            return DbHelper.Getsealist("select [id] from [" + Utils.prefix + "houser] where [house_userid]=" + user + " order by [id] desc",0,1).Tables[0];
        }
    }
    /// <summary>
    /// A types of 0 selects retail_type below 3, and any other value, including negatives, selects
    /// retail_type above 2. Together the two branches cover every non-null integer type without
    /// overlap.
    /// </summary>
    public static DataTable allret(int types, int currentpage, int pagesize)
    {
        if (types == 0)
        {
            // Both branches select the same columns and subqueries and differ only in the
            // retail_type comparison. Keep them matched so callers get the same table shape either
            // way.
            return DbHelper.Getsealist("select [id],[retail_title],[retail_address],[retail_thisno],[retail_lot],[retail_decor],[retail_propertype],[retail_pricetype],[retail_area],[retail_payme],[retail_price],[retail_floor],[retail_allfloor],[retail_userid],[retail_stores],[retail_scid],[retail_fiid],[retail_city],[retail_bay],[retail_intodeep],[retail_business],[retail_rentmoney],[retail_rentype],[retail_commer],[retail_mortgage],[retail_status],[retail_times],[retail_reftimes],"
            +"(select top 1 [estate_name] from ["+Utils.prefix+"estate] where [id]=["+Utils.prefix+"retail].[retail_nearby]) as estatename,"
            +"(select top 1 [myadm_myname] from ["+Utils.prefix+"admins] where [id]=["+Utils.prefix+"retail].[retail_userid]) as username"
            +" from [" + Utils.prefix + "retail] where [retail_type]<3" + Struser.orders, currentpage, pagesize).Tables[0];
        }
        else
        {
            return DbHelper.Getsealist("select [id],[retail_title],[retail_address],[retail_thisno],[retail_lot],[retail_decor],[retail_propertype],[retail_pricetype],[retail_area],[retail_payme],[retail_price],[retail_floor],[retail_allfloor],[retail_userid],[retail_stores],[retail_scid],[retail_fiid],[retail_city],[retail_bay],[retail_intodeep],[retail_business],[retail_rentmoney],[retail_rentype],[retail_commer],[retail_mortgage],[retail_status],[retail_times],[retail_reftimes],"
            +"(select top 1 [estate_name] from ["+Utils.prefix+"estate] where [id]=["+Utils.prefix+"retail].[retail_nearby]) as estatename,"
            +"(select top 1 [myadm_myname] from ["+Utils.prefix+"admins] where [id]=["+Utils.prefix+"retail].[retail_userid]) as username"
            +" from [" + Utils.prefix + "retail] where [retail_type]>2" + Struser.orders, currentpage, pagesize).Tables[0];
        }
    }
    /// <summary>
    /// Count counterpart of allret. Its type split must match the listing's, 0 against every other
    /// value.
    /// </summary>
    public static int allret(int types)
    {
        if (types == 0)
        {
            return DbHelper.Getnumber("select count(*) from ["+Utils.prefix+"retail] where [retail_type]<3");
        }
        else
        {
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "retail] where [retail_type]>2");
        }
    }
    public static DataTable allretail(int types,int currentpage, int pagesize)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) };
        return DbHelper.Getsealist("select [id],[retail_title],[retail_address],[retail_thisno],[retail_lot],[retail_decor],[retail_propertype],[retail_pricetype],[retail_area],[retail_payme],[retail_price],[retail_floor],[retail_allfloor],[retail_userid],[retail_stores],[retail_scid],[retail_fiid],[retail_city],[retail_bay],[retail_intodeep],[retail_business],[retail_rentmoney],[retail_rentype],[retail_commer],[retail_mortgage],[retail_status],[retail_times],[retail_reftimes],"
            + "(select top 1 [estate_name] from [" + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "retail].[retail_nearby]) as estatename,"
            + "(select top 1 [myadm_myname] from [" + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "retail].[retail_userid]) as username"
            + " from [" + Utils.prefix + "retail] where [retail_type]=@types" + Struser.orders, myParms, currentpage, pagesize).Tables[0];
    }
    public static int allretail(int types)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) };
        return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "retail] where [retail_type]=@types",myParms);
    }
    /// <summary>
    /// Counts every retail row, whatever its type or owner.
    /// </summary>
    public static int allretail()
    {
        return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "retail]");
    }
    /// <summary>
    /// Returns all columns of retail_type 0 rows in one city whose retail_times lies between the
    /// two parsed times, both ends inclusive, with no paging or ordering. A statime or endtime that
    /// DateTime.Parse cannot read throws before the query runs.
    /// </summary>
    public static DataTable Averageretail(int city, string statime, string endtime)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@city", SqlDbType.Int, 4, city),DbHelper.MakeInParam("@statimes",SqlDbType.DateTime,8,DateTime.Parse(statime)),DbHelper.MakeInParam("@endtimes", SqlDbType.DateTime, 8, DateTime.Parse(endtime)) };
        return DbHelper.Getsealist("select * from [" + Utils.prefix + "retail] where [retail_type]=0 and [retail_city]=@city and [retail_times]>=@statimes and [retail_times]<=@endtimes", myParms).Tables[0];
    }
    /// <summary>
    /// Lists one user's retail rows of a single retail_type, paged, with the shared column list and
    /// the estate and admin name subqueries.
    /// </summary>
    public static DataTable useretail(int userid, int types, int currentpage, int pagesize)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) };
        return DbHelper.Getsealist("select [id],[retail_title],[retail_address],[retail_thisno],[retail_lot],[retail_decor],[retail_propertype],[retail_pricetype],[retail_area],[retail_payme],[retail_price],[retail_floor],[retail_allfloor],[retail_userid],[retail_stores],[retail_scid],[retail_fiid],[retail_city],[retail_bay],[retail_intodeep],[retail_business],[retail_rentmoney],[retail_rentype],[retail_commer],[retail_mortgage],[retail_status],[retail_times],[retail_reftimes],"
            + "(select top 1 [estate_name] from [" + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "retail].[retail_nearby]) as estatename,"
            + "(select top 1 [myadm_myname] from [" + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "retail].[retail_userid]) as username"
            + " from [" + Utils.prefix + "retail] where [retail_userid]=@userid and [retail_type]=@types" + Struser.orders, myParms, currentpage, pagesize).Tables[0];
    }
    /// <summary>
    /// Count for the user-and-type listing; its filter must match that overload.
    /// </summary>
    public static int useretail(int userid, int types)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) };
        return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "retail] where [retail_userid]=@userid and [retail_type]=@types",myParms);
    }
    /// <summary>
    /// Same listing as the overload above but across every retail_type for the user.
    /// </summary>
    public static DataTable useretail(int userid,int currentpage, int pagesize)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid)};
        return DbHelper.Getsealist("select [id],[retail_title],[retail_address],[retail_thisno],[retail_lot],[retail_decor],[retail_propertype],[retail_pricetype],[retail_area],[retail_payme],[retail_price],[retail_floor],[retail_allfloor],[retail_userid],[retail_stores],[retail_scid],[retail_fiid],[retail_city],[retail_bay],[retail_intodeep],[retail_business],[retail_rentmoney],[retail_rentype],[retail_commer],[retail_mortgage],[retail_status],[retail_times],[retail_reftimes],"
            + "(select top 1 [estate_name] from [" + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "retail].[retail_nearby]) as estatename,"
            + "(select top 1 [myadm_myname] from [" + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "retail].[retail_userid]) as username"
            + " from [" + Utils.prefix + "retail] where [retail_userid]=@userid" + Struser.orders, myParms, currentpage, pagesize).Tables[0];
    }
    /// <summary>
    /// Count for the all-types user listing.
    /// </summary>
    public static int useretail(int userid)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid) };
        return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "retail] where [retail_userid]=@userid",myParms);
    }
    /// <summary>
    /// Counts one user's retail rows of one type that have a given retail_licit value; all three
    /// conditions must hold.
    /// </summary>
    public static int licretail(int userid, int types, int licit)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types), DbHelper.MakeInParam("@licit", SqlDbType.Int, 4, licit) };
        return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "retail] where [retail_licit]=@licit and [retail_type]=@types and [retail_userid]=@userid",myParms);
    }
    /// <summary>
    /// Paged retail listing filtered by retail_buid and retail_type, with the shared column list.
    /// </summary>
    public static DataTable buiretail(int buid, int types,int currentpage,int pagesize)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@buid", SqlDbType.Int, 4, buid), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) };
        return DbHelper.Getsealist("select [id],[retail_title],[retail_address],[retail_thisno],[retail_lot],[retail_decor],[retail_propertype],[retail_pricetype],[retail_area],[retail_payme],[retail_price],[retail_floor],[retail_allfloor],[retail_userid],[retail_stores],[retail_scid],[retail_fiid],[retail_city],[retail_bay],[retail_intodeep],[retail_business],[retail_rentmoney],[retail_rentype],[retail_commer],[retail_mortgage],[retail_status],[retail_times],[retail_reftimes],"
            + "(select top 1 [estate_name] from [" + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "retail].[retail_nearby]) as estatename,"
            + "(select top 1 [myadm_myname] from [" + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "retail].[retail_userid]) as username"
            + " from [" + Utils.prefix + "retail] where [retail_buid]=@buid and [retail_type]=@types" + Struser.orders, myParms, currentpage, pagesize).Tables[0];
    }
    /// <summary>
    /// Count for buiretail; it must keep the same two conditions as the listing.
    /// </summary>
    public static int buiretail(int buid, int types)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@buid", SqlDbType.Int, 4, buid), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) };
        return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "retail] where [retail_buid]=@buid and [retail_type]=@types",myParms);
    }
    /// <summary>
    /// Paged retail listing filtered by retail_esid and retail_type.
    /// </summary>
    public static DataTable estretail(int esid, int types, int currentpage, int pagesize)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@esid", SqlDbType.Int, 4, esid), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) };
        return DbHelper.Getsealist("select [id],[retail_title],[retail_address],[retail_thisno],[retail_lot],[retail_decor],[retail_propertype],[retail_pricetype],[retail_area],[retail_payme],[retail_price],[retail_floor],[retail_allfloor],[retail_userid],[retail_stores],[retail_scid],[retail_fiid],[retail_city],[retail_bay],[retail_intodeep],[retail_business],[retail_rentmoney],[retail_rentype],[retail_commer],[retail_mortgage],[retail_status],[retail_times],[retail_reftimes],"
            + "(select top 1 [estate_name] from [" + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "retail].[retail_nearby]) as estatename,"
            + "(select top 1 [myadm_myname] from [" + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "retail].[retail_userid]) as username"
            + " from [" + Utils.prefix + "retail] where [retail_esid]=@esid and [retail_type]=@types" + Struser.orders, myParms, currentpage, pagesize).Tables[0];
    }
    /// <summary>
    /// Count for estretail with the same esid and type filter.
    /// </summary>
    public static int estretail(int esid,int types)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@esid", SqlDbType.Int, 4, esid), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) };
        return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "retail] where [retail_esid]=@esid and [retail_type]=@types",myParms);
    }
    /// <summary>
    /// Paged retail listing filtered by retail_scid and retail_type.
    /// </summary>
    public static DataTable secretail(int scid, int types, int currentpage, int pagesize)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@scid", SqlDbType.Int, 4, scid), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) };
        return DbHelper.Getsealist("select [id],[retail_title],[retail_address],[retail_thisno],[retail_lot],[retail_decor],[retail_propertype],[retail_pricetype],[retail_area],[retail_payme],[retail_price],[retail_floor],[retail_allfloor],[retail_userid],[retail_stores],[retail_scid],[retail_fiid],[retail_city],[retail_bay],[retail_intodeep],[retail_business],[retail_rentmoney],[retail_rentype],[retail_commer],[retail_mortgage],[retail_status],[retail_times],[retail_reftimes],"
            + "(select top 1 [estate_name] from [" + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "retail].[retail_nearby]) as estatename,"
            + "(select top 1 [myadm_myname] from [" + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "retail].[retail_userid]) as username"
            + " from [" + Utils.prefix + "retail] where [retail_scid]=@scid and [retail_type]=@types" + Struser.orders, myParms, currentpage, pagesize).Tables[0];
    }
    /// <summary>
    /// Count for secretail with the same scid and type filter.
    /// </summary>
    public static int secretail(int scid, int types)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@scid", SqlDbType.Int, 4, scid), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) };
        return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "retail] where [retail_scid]=@scid and [retail_type]=@types",myParms);
    }
    /// <summary>
    /// Paged retail listing filtered by retail_stores and retail_type.
    /// </summary>
    public static DataTable storesretail(int stores, int types, int currentpage, int pagesize)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@stores", SqlDbType.Int, 4, stores), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) };
        return DbHelper.Getsealist("select [id],[retail_title],[retail_address],[retail_thisno],[retail_lot],[retail_decor],[retail_propertype],[retail_pricetype],[retail_area],[retail_payme],[retail_price],[retail_floor],[retail_allfloor],[retail_userid],[retail_stores],[retail_scid],[retail_fiid],[retail_city],[retail_bay],[retail_intodeep],[retail_business],[retail_rentmoney],[retail_rentype],[retail_commer],[retail_mortgage],[retail_status],[retail_times],[retail_reftimes],"
            + "(select top 1 [estate_name] from [" + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "retail].[retail_nearby]) as estatename,"
            + "(select top 1 [myadm_myname] from [" + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "retail].[retail_userid]) as username"
            + " from [" + Utils.prefix + "retail] where [retail_stores]=@stores and [retail_type]=@types" + Struser.orders, myParms, currentpage, pagesize).Tables[0];
    }
    /// <summary>
    /// Count for storesretail with the same stores and type filter.
    /// </summary>
    public static int storesretail(int stores,int types)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@stores", SqlDbType.Int, 4, stores), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) };
        return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "retail] where [retail_stores]=@stores and [retail_type]=@types",myParms);
    }
    public static DataTable filmretail(int film, int types, int currentpage, int pagesize)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@film", SqlDbType.Int, 4, film), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) };
        return DbHelper.Getsealist("select [id],[retail_title],[retail_address],[retail_thisno],[retail_lot],[retail_decor],[retail_propertype],[retail_pricetype],[retail_area],[retail_payme],[retail_price],[retail_floor],[retail_allfloor],[retail_userid],[retail_stores],[retail_scid],[retail_fiid],[retail_city],[retail_bay],[retail_intodeep],[retail_business],[retail_rentmoney],[retail_rentype],[retail_commer],[retail_mortgage],[retail_status],[retail_times],[retail_reftimes],"
            + "(select top 1 [estate_name] from [" + Utils.prefix + "estate] where [id]=[" + Utils.prefix + "retail].[retail_nearby]) as estatename,"
            + "(select top 1 [myadm_myname] from [" + Utils.prefix + "admins] where [id]=[" + Utils.prefix + "retail].[retail_userid]) as username"
            + " from [" + Utils.prefix + "retail] where [retail_fiid]=@film and [retail_type]=@types" + Struser.orders, myParms, currentpage, pagesize).Tables[0];
    }
    /// <summary>
    /// Count for filmretail; film again maps to retail_fiid, so both overloads must change
    /// together.
    /// </summary>
    public static int filmretail(int film,int types)
    {
        DbParameter[] myParms = new DbParameter[] { DbHelper.MakeInParam("@film", SqlDbType.Int, 4, film), DbHelper.MakeInParam("@types", SqlDbType.Int, 4, types) };
        return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "retail] where [retail_fiid]=@film and [retail_type]=@types",myParms);
    }
  }
}
