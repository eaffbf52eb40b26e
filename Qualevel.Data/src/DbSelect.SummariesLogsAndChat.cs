/*
 * Read-only query helpers for DbSelect that fetch rows or counts from the summar, modire, organi,
 * blackl, progre, relhou, sofang, favori, history and chatre tables, each name prefixed with
 * Utils.prefix. Many listings come in pairs. A paged overload passes the page number and size to
 * DbHelper.Getsealist and returns the first table of the DataSet. A same-named overload sends the
 * same filter through DbHelper.Getnumber as count(*), so callers can size a pager. Several chat
 * queries read Struser.userinfo.times at call time as a lower time bound, so that shared value
 * must be set before they run.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Qualevel.Common;

/// <summary>
///Select 的摘要说明
/// 列出比较常用的表操作，包含有新闻、类别、记录、评论、会员，用于数据的添加和管理
/// </summary>

namespace Qualevel.Data
{
    public partial class DbSelect
    {
        /// <summary>
        /// 获得指定电影的评论
        /// </summary>
        public static DataTable filmsummar(int filmer,int currentpage, int pagesize)
        {
            // Builds the single Int parameter. The count overload below uses the same where
            // clause, so a page count taken from it matches what this listing pages through.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@filmer", SqlDbType.Int, 4, filmer) };
            // Rows come newest first by id. currentpage and pagesize go unchanged to
            // DbHelper.Getsealist, and only Tables[0] of the returned DataSet reaches the caller.
            DataSet ds = DbHelper.Getsealist("select * from [" + Utils.prefix + "summar] where [summar_filmer]=@filmer order by [id] desc", paraIn, currentpage, pagesize);
            return ds.Tables[0];
        }
        /// <summary>
        /// 获得指定电影的评论
        /// </summary>
        public static int filmsummar(int filmer)
        {
            DbParameter[] paraIn = { DbHelper.MakeInParam("@filmer", SqlDbType.Int, 4, filmer) };
            // Uses the same filter as the paged overload but has no order by, because ordering
            // does not change count(*).
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "summar] where [summar_filmer]=@filmer", paraIn);
        }

        /// <summary>
        /// 获得指定城市的评论
        /// </summary>
        public static DataTable citysummar(int city, int currentpage, int pagesize)
        {
            // Follows the filmsummar pattern but keys on summar_city instead of summar_filmer.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@city", SqlDbType.Int, 4, city) };
            DataSet ds = DbHelper.Getsealist("select * from [" + Utils.prefix + "summar] where [summar_city]=@city order by [id] desc", paraIn, currentpage, pagesize);
            return ds.Tables[0];
        }
        /// <summary>
        /// 获得指定城市的评论
        /// </summary>
        public static int citysummar(int city)
        {
            DbParameter[] paraIn = { DbHelper.MakeInParam("@city", SqlDbType.Int, 4, city) };
            // Count counterpart of citysummar(city, currentpage, pagesize), with the identical
            // city condition.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "summar] where [summar_city]=@city", paraIn);
        }
        /// <summary>
        /// 按条件查询评论
        /// </summary>
        public static DataTable seasummar(string sqlstrs, int currentpage, int pagesize)
        {
            // sqlstrs is appended verbatim after "where [id]>0 ", so it must be empty or begin
            // with a connective such as "and ...". The id>0 test means an empty sqlstrs still
            // forms a valid where clause.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "summar] where [id]>0 " + sqlstrs + " order by [id] desc", currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 按条件查询评论
        /// </summary>
        public static int seasummar(string sqlstrs)
        {

            // Must receive the same sqlstrs as the paged call for the count to agree with the
            // listing. The trailing + "" adds nothing to the text.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "summar] where [id]>0 " + sqlstrs + "");
        }

        /// <summary>
        /// 通过ID获得评论的信息
        /// </summary>
        public static DataTable idsummar(int artid)
        {
            // Looks up rows by their own id with no paging. The caller gets an empty table when no
            // row matches.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@artid", SqlDbType.Int, 4, artid) };
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "summar] where [id]=@artid", paraIn).Tables[0];
        }


        /// <summary>
        /// 获得所有的会员
        /// </summary>
        public static DataTable allmodire(int currentpage, int pagesize)
        {
            // Unfiltered paged listing of modire, newest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "modire] order by [id] desc", currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获得所有的会员
        /// </summary>
        public static int allmodire()
        {
            // Counts the whole modire table, pairing with allmodire(currentpage, pagesize).
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "modire]");
        }

        /// <summary>
        /// 获得指定栏目下的所有会员
        /// </summary>
        public static DataTable allmodire(int module, int currentpage, int pagesize)
        {
            // Overloads differ only by argument count. Three ints select this module filter, while
            // two ints select the unfiltered listing, so a dropped argument silently changes the
            // query.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@module", SqlDbType.Int, 4, module) };
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "modire] where [modire_module]=@module order by [id] desc", paraIn, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获得指定栏目下的所有会员
        /// </summary>
        public static int allmodire(int module)
        {
            // The one-int overload counts within a module; the zero-argument allmodire counts
            // every row.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@module", SqlDbType.Int, 4, module) };
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "modire] where [modire_module]=@module", paraIn);
        }

        
        /// <summary>
        /// 获得指定栏目下的所有会员
        /// </summary>
        public static DataTable usermodire(int userid, int currentpage, int pagesize)
        {
            // Filters on modire_userid, not on a module column.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid) };
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "modire] where [modire_userid]=@userid order by [id] desc", paraIn, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获得指定栏目下的所有会员
        /// </summary>
        public static int usermodire(int userid)
        {
            DbParameter[] paraIn = { DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid) };
            // Count with the same modire_userid filter as usermodire(userid, currentpage,
            // pagesize).
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "modire] where [modire_userid]=@userid", paraIn);
        }
        /// <summary>
        /// 获得指定栏目下的所有会员
        /// </summary>
        public static DataTable artmodire(int module, int artid, int currentpage, int pagesize)
        {
            // Both parameters are required together. Rows match only when module and artid both
            // agree.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@module", SqlDbType.Int, 4, module),
            DbHelper.MakeInParam("@artid", SqlDbType.Int, 4, artid)};
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "modire] where [modire_module]=@module and [modire_artid]=@artid order by [id] desc", paraIn, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获得指定栏目下的所有会员
        /// </summary>
        public static int artmodire(int module, int artid)
        {
            DbParameter[] paraIn = { DbHelper.MakeInParam("@module", SqlDbType.Int, 4, module),
            DbHelper.MakeInParam("@artid", SqlDbType.Int, 4, artid)};
            // Count counterpart of artmodire with the same two conditions.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "modire] where [modire_module]=@module and [modire_artid]=@artid", paraIn);
        }

        /// <summary>
        /// 获得所有的会员
        /// </summary>
        public static DataTable allorgani(int currentpage,int pagesize)
        {
            // Unfiltered paged listing of organi, newest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "organi] order by [id] desc",currentpage,pagesize).Tables[0];
        }
        /// <summary>
        /// 获得所有的会员
        /// </summary>
        public static int allorgani()
        {
            // Total organi row count for paging allorgani.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "organi]");
        }

        /// <summary>
        /// 获得指定栏目下的所有会员
        /// </summary>
        public static DataTable levelorgani(int level)
        {
            // Returns every organi row at the given organi_level in one table, with no paging,
            // newest id first.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@level", SqlDbType.Int, 4, level) };
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "organi] where [organi_level]=@level order by [id] desc", paraIn).Tables[0];
        }
        
        /// <summary>
        /// 通过ID获得会员的信息
        /// </summary>
        public static DataTable idorgani(int artid)
        {
            // Fetches organi rows by their own id.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@artid", SqlDbType.Int, 4, artid) };
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "organi] where [id]=@artid", paraIn).Tables[0];
        }

        /// <summary>
        /// 获得所有的好友
        /// </summary>
        public static DataTable allblackl(int currentpage, int pagesize)
        {
            // Unfiltered paged listing of blackl, newest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "blackl] order by [id] desc", currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获得所有的好友
        /// </summary>
        public static int allblackl()
        {
            // Total blackl row count for paging allblackl.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "blackl]");
        }
        /// <summary>
        /// 按条件查询好友
        /// </summary>
        public static DataTable seablackl(string sqlstrs, int currentpage, int pagesize)
        {
            // Has the same precondition as seasummar: sqlstrs is raw text appended after "where
            // [id]>0 ", either empty or starting with a connective.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "blackl] where [id]>0 " + sqlstrs + " order by [id] desc", currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 按条件查询好友
        /// </summary>
        public static int seablackl(string sqlstrs)
        {

            // Must be given the same sqlstrs as seablackl(sqlstrs, currentpage, pagesize) for
            // counts to line up.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "blackl] where [id]>0 " + sqlstrs + "");
        }
        /// <summary>
        /// 通过ID获得好友的信息
        /// </summary>
        public static DataTable idblackl(int artid)
        {
            // Fetches blackl rows by their own id.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@artid", SqlDbType.Int, 4, artid) };
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "blackl] where [id]=@artid", paraIn).Tables[0];
        }


        /// <summary>
        /// 获得积分排列
        /// </summary>
        public static DataTable turprogre(int viewid)
        {
            // Returns all progre rows whose progre_turnov equals viewid, with no time limit and no
            // paging.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@viewid", SqlDbType.Int, 4, viewid) };
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "progre] where [progre_turnov]=@viewid order by [id] desc",paraIn).Tables[0];
        }
        /// <summary>
        /// 获得积分排列
        /// </summary>
        public static DataTable turprogre(int viewid,int around)
        {
            // Adds a second Int parameter so the query can also filter on progre_around.
            DbParameter[] paraIn = {DbHelper.MakeInParam("@viewid", SqlDbType.Int, 4, viewid),
            DbHelper.MakeInParam("@around", SqlDbType.Int, 4, around)
            };
            // In SQL Server, DateDiff(day, ...) counts calendar-day boundaries crossed, so < 1
            // keeps rows stamped on the server's current day. A row from late the previous evening
            // yields 1 and is dropped.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "progre] where [progre_turnov]=@viewid and [progre_around]=@around and DateDiff(day,[progre_times],getdate())<1 order by [id] desc", paraIn).Tables[0];
        }
        /// <summary>
        /// 获得排列
        /// </summary>
        public static DataTable mainprogre(int currentpage, int pagesize)
        {
            // Formats the current local time with a fixed day part and parses it back, which
            // yields the first day of the current month at 00:00:01. Any moment on the 17th
            // becomes the 1st of that month, and that is the lower bound for month-to-date sums.
            DbParameter[] paraIn = { 
                                       DbHelper.MakeInParam("@times", SqlDbType.DateTime, 8, DateTime.Parse(DateTime.Now.ToString("yyyy-MM-01 00:00:01")))
                                   };

            // A correlated subquery sums progre_interm for each admins row. It takes that admin's
            // progre rows (progre_myid equal to admins.id) with progre_around=3 since @times, and
            // admins are ordered by that sum as abc. An admin with no matching rows gets a null
            // abc, which SQL Server sorts last in descending order.
            return DbHelper.Getsealist("select (select sum([progre_interm]) from [" + Utils.prefix + "progre] where [progre_around]=3 and [progre_times]>=@times and [progre_myid]=[" + Utils.prefix + "admins].[id]) as abc,[id],[myadm_myname] from [" + Utils.prefix + "admins] order by abc desc",paraIn,currentpage,pagesize).Tables[0];
        }

        /// <summary>
        /// 获得积分排列
        /// </summary>
        public static int aroprogre(int viewid, int around)
        {
            // Parameters mirror turprogre(viewid, around), so the count matches that listing.
            DbParameter[] paraIn = {DbHelper.MakeInParam("@viewid", SqlDbType.Int, 4, viewid),
            DbHelper.MakeInParam("@around", SqlDbType.Int, 4, around)
            };
            // Applies the same same-day DateDiff test as turprogre, counting instead of listing.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "progre] where [progre_turnov]=@viewid and [progre_around]=@around and DateDiff(day,[progre_times],getdate())<1", paraIn);
        }

        /// <summary>
        /// 获得所有的会员
        /// </summary>
        public static DataTable allrelhou(int currentpage, int pagesize)
        {
            // Unfiltered paged listing of relhou, newest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "relhou] order by [id] desc", currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获得所有的会员
        /// </summary>
        public static int allrelhou()
        {
            // Total relhou row count for paging allrelhou.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "relhou]");
        }
        /// <summary>
        /// 获得常用关键字
        /// </summary>
        public static DataTable oftenrel()
        {
            // Returns all rows flagged relhou_iscomm=1, unpaged, newest first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "relhou] where [relhou_iscomm]=1 order by [id] desc").Tables[0];
        }
        /// <summary>
        /// 通过栏目获得关键字
        /// </summary>
        public static DataTable idrelhou(string module)
        {
            // Here module is bound as VarChar of size 50, unlike the Int module filters used on
            // other tables.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@module", SqlDbType.VarChar, 50, module) };
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "relhou] where [relhou_module]=@module", paraIn).Tables[0];
        }
        /// <summary>
        /// 通过ID获得会员的信息
        /// </summary>
        public static DataTable currel(int artid)
        {
            // Fetches relhou rows by their own id.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@artid", SqlDbType.Int, 4, artid) };
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "relhou] where [id]=@artid", paraIn).Tables[0];
        }


        /// <summary>
        /// 获得所有的会员
        /// </summary>
        public static DataTable allsofang(int currentpage, int pagesize)
        {
            // Unfiltered paged listing of sofang, newest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "sofang] order by [id] desc", currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获得所有的会员
        /// </summary>
        public static int allsofang()
        {
            // Total sofang row count for paging allsofang(currentpage, pagesize).
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "sofang]");
        }
        /// <summary>
        /// 获得指定栏目下的所有会员
        /// </summary>
        public static DataTable allsofang(int iscomm, int currentpage, int pagesize)
        {
            // The three-int overload filters on sofang_iscomm; the two-int overload lists
            // everything. Argument count alone picks the filter.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@iscomm", SqlDbType.Int, 4, iscomm) };
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "sofang] where [sofang_iscomm]=@iscomm order by [id] desc", paraIn, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获得指定栏目下的所有会员
        /// </summary>
        public static int allsofang(int iscomm)
        {
            DbParameter[] paraIn = { DbHelper.MakeInParam("@iscomm", SqlDbType.Int, 4, iscomm) };
            // Count with the same sofang_iscomm filter.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "sofang] where [sofang_iscomm]=@iscomm", paraIn);
        }
        /// <summary>
        /// 获得所有的会员
        /// </summary>
        public static DataTable asofang()
        {
            // Returns the whole sofang table in one unpaged result.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "sofang] order by [id] desc").Tables[0];
        }
        /// <summary>
        /// 通过ID获得会员的信息
        /// </summary>
        public static DataTable idsofang(int artid)
        {
            DbParameter[] paraIn = { DbHelper.MakeInParam("@artid", SqlDbType.Int, 4, artid) };
            // Fetches sofang rows by their own id.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "sofang] where [id]=@artid", paraIn).Tables[0];
        }

        /// <summary>
        /// 通过栏目获得会员的信息
        /// </summary>
        public static DataTable modsofang(string module)
        {
            DbParameter[] paraIn = { DbHelper.MakeInParam("@module", SqlDbType.VarChar, 50, module) };
            // top 1 with ascending id returns the lowest-id row for the module. The table is empty
            // if the module has no rows.
            return DbHelper.Getsealist("select top 1 * from [" + Utils.prefix + "sofang] where [sofang_module]=@module order by [id] asc", paraIn).Tables[0];
        }

        /// <summary>
        /// 获得所有的会员
        /// </summary>
        public static DataTable allfavori(int currentpage, int pagesize)
        {
            // Unfiltered paged listing of favori, newest id first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "favori] order by [id] desc", currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获得所有的会员
        /// </summary>
        public static int allfavori()
        {
            // Total favori row count for paging allfavori(currentpage, pagesize).
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "favori]");
        }


         /// <summary>
        /// 获得指定栏目下的所有会员
        /// </summary>
        public static DataTable allfavori(int userid, int currentpage, int pagesize)
        {
            // The three-int overload filters on favori_userid, while the two-int overload lists
            // all favori rows.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid) };
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "favori] where [favori_userid]=@userid order by [id] desc", paraIn, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获得指定栏目下的所有会员
        /// </summary>
        public static int allfavori(int userid)
        {
            DbParameter[] paraIn = { DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid) };
            // Count of one user's favori rows, pairing with the paged overload above.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "favori] where [favori_userid]=@userid", paraIn);
        }

        /// <summary>
        /// 获得所有的会员
        /// </summary>
        public static DataTable typefavori(int userid,int module,int currentpage, int pagesize)
        {
            // Both the user and the module condition must hold.
            DbParameter[] paraIn = { 
                                       DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid) ,
                                       DbHelper.MakeInParam("@module", SqlDbType.Int, 4, module)
                                   };
            // Pages one user's favori rows within one module, newest first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "favori] where [favori_userid]=@userid and [favori_module]=@module order by [id] desc",paraIn,currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获得所有的会员
        /// </summary>
        public static int typefavori(int userid, int module)
        {
            DbParameter[] paraIn = { 
                                       DbHelper.MakeInParam("@userid", SqlDbType.Int, 4, userid) ,
                                       DbHelper.MakeInParam("@module", SqlDbType.Int, 4, module)
                                   };
            // Count with the same user-and-module filter as the four-argument typefavori.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "favori] where [favori_userid]=@userid and [favori_module]=@module", paraIn);
        }
        /// <summary>
        /// 获得所有的会员
        /// </summary>
        public static DataTable typefavori(int module, int currentpage, int pagesize)
        {
            // The three-int typefavori (module, page, size) drops the user filter. The four-int
            // form keeps it, so the argument order and count decide which rows come back.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@module", SqlDbType.Int, 4, module) };
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "favori] where [favori_module]=@module order by [id] desc", paraIn, currentpage, pagesize).Tables[0];
        }
        /// <summary>
        /// 获得所有的会员
        /// </summary>
        public static int typefavori(int module)
        {
            DbParameter[] paraIn = { DbHelper.MakeInParam("@module", SqlDbType.Int, 4, module) };
            // Count of favori rows in a module across all users.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "favori] where [favori_module]=@module", paraIn);
        }
        /// <summary>
        /// 通过ID获得会员的信息
        /// </summary>
        public static DataTable idfavori(int artid)
        {
            DbParameter[] paraIn = { DbHelper.MakeInParam("@artid", SqlDbType.Int, 4, artid) };
            // Matches favori_artid rather than the row's id, so it can return several rows, newest
            // first. idfavoris below selects by id instead.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "favori] where [favori_artid]=@artid order by [id] desc",paraIn).Tables[0];
        }

        /// <summary>
        /// 通过ID获得会员的信息
        /// </summary>
        public static DataTable idfavoris(int artid)
        {
            DbParameter[] paraIn = { DbHelper.MakeInParam("@artid", SqlDbType.Int, 4, artid) };
            // Selects favori rows by their own id column.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "favori] where [id]=@artid order by [id] desc", paraIn).Tables[0];
        }

        /// <summary>
        /// 获得所有的公告
        /// </summary>
        public static DataTable allhistory(int artid)
        {
            // artid is an int written into the SQL text. Rows with a larger id come back in
            // ascending order, so passing 40 returns 41, 42 and onward, giving only rows newer
            // than the last id the caller has.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "history] where [id]>" + artid.ToString() + " order by [id] asc").Tables[0];
        }

        
        /// <summary>
        /// 通过聊天对象获得聊天记录
        /// </summary>
        public static DataTable allchatre(string artid,int userid, int currentpage, int pagesize)
        {
            // A null artid is replaced by the empty string, so the parameter always carries a
            // value.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@artid", SqlDbType.VarChar, 50, artid ?? "") };
            // Matches both directions of a two-party exchange, artid to userid and userid to
            // artid. userid is written in as a quoted string literal because the sender and
            // receiver columns are compared as text. Oldest first keeps pages in conversation
            // order.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "chatre] where ([chatre_sendout]=@artid and [chatre_receive]='" + userid + "') or ([chatre_sendout]='" + userid + "' and [chatre_receive]=@artid) order by [id] asc", paraIn, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// 通过聊天对象获得聊天记录
        /// </summary>
        public static DataTable allchatre(int currentpage,int pagesize)
        {
            // The lower time bound is read from the shared Struser.userinfo.times when the call
            // runs and is bound as VarChar. A null is replaced by the empty string.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@times", SqlDbType.VarChar, 50, Struser.userinfo.times ?? "") };
            // Selects rows whose receiver is the literal '0' at or after that bound, oldest first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "chatre] where [chatre_receive]='0' and [chatre_times]>=@times order by [id] asc", paraIn, currentpage, pagesize).Tables[0];
        }

        /// <summary>
        /// 通过聊天对象获得聊天记录
        /// </summary>
        public static int chatrenum(string artid, int userid)
        {
            DbParameter[] paraIn = { DbHelper.MakeInParam("@artid", SqlDbType.VarChar, 50, artid ?? "") };
            // Counts the same two-way exchange that allchatre(artid, userid, currentpage,
            // pagesize) pages through.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "chatre] where ([chatre_sendout]=@artid and [chatre_receive]='" + userid + "') or ([chatre_sendout]='" + userid + "' and [chatre_receive]=@artid)", paraIn);
        }

        /// <summary>
        /// 通过聊天对象获得聊天记录
        /// </summary>
        public static int chatrenum()
        {
            // Counts every row with receiver '0', with no times bound, unlike the paged
            // allchatre(currentpage, pagesize), which also applies that bound.
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "chatre] where [chatre_receive]='0'");
        }


        /// <summary>
        /// 获得当前对象聊天记录
        /// </summary>
        public static DataTable CurChatre(string artid,string chatid,int userid)
        {
            // chatid is bound as text and is compared with the id column below.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@artid", SqlDbType.VarChar, 50, artid ?? ""),
            DbHelper.MakeInParam("@chatid", SqlDbType.VarChar, 50, chatid ?? "")};
            // The outer parentheses group the two-way match before "and [id]>@chatid". Without
            // them, AND would bind only to the second branch. For a chatid of "120", only ids 121
            // onward return. SQL Server converts the text to a number for the comparison, so a
            // non-numeric chatid makes the query fail.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "chatre] where (([chatre_sendout]=@artid and [chatre_receive]='" + userid + "') or ([chatre_sendout]='"+userid+"' and [chatre_receive]=@artid)) and [id]>@chatid order by [id] asc", paraIn).Tables[0];
        }
        /// <summary>
        /// 获得群聊其他人
        /// </summary>
        public static DataTable CurChatre(string chatid,int userid)
        {
            // chatid is again text used as an id threshold, defaulted to the empty string when
            // null.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@chatid", SqlDbType.VarChar, 50, chatid ?? "") };
            // "%," + userid + ",%" matches the user only between commas. For userid 12, ",5,12,9,"
            // matches but ",112," does not. The "not like" keeps receiver-'0' rows whose
            // chatre_massuser list lacks this user.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "chatre] where [chatre_receive]='0' and [chatre_massuser] not like '%," + userid + ",%' and [id]>@chatid order by [id] asc", paraIn).Tables[0];
        }

        /// <summary>
        /// 获得是否有未读对象聊天记录
        /// </summary>
        public static DataTable lastchatre(string artid, int userid)
        {
            DbParameter[] paraIn = { DbHelper.MakeInParam("@artid", SqlDbType.VarChar, 50, artid ?? "") };
            // Returns at most one row, holding only the id of the newest message from artid to
            // userid with chatre_ischk=1. An empty table means no such message exists.
            return DbHelper.Getsealist("select top 1 [id] from [" + Utils.prefix + "chatre] where [chatre_sendout]=@artid and [chatre_receive]='" + userid + "' and [chatre_ischk]=1 order by [id] desc", paraIn).Tables[0];
        }


        /// <summary>
        /// 获得群聊其他人
        /// </summary>
        public static DataTable lastallchatre(int userid)
        {
            // Reads the same shared Struser.userinfo.times bound as the other group queries.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@times", SqlDbType.VarChar, 50, Struser.userinfo.times ?? "") };
            // Is the opposite of CurChatre(chatid, userid): "like" instead of "not like" keeps
            // only receiver-'0' rows whose chatre_massuser contains ",userid,", and it returns
            // just the newest id.
            return DbHelper.Getsealist("select top 1 [id] from [" + Utils.prefix + "chatre] where [chatre_receive]='0' and [chatre_massuser] like '%," + userid + ",%' and [chatre_times]>=@times order by [id] desc", paraIn).Tables[0];
        }


        /// <summary>
        /// 获得所有的陌生人聊天记录
        /// </summary>
        public static DataTable Ipchatre(int userid)
        {
            // In SQL Server LIKE, [^0-9] matches one non-digit character, so "%[^0-9]%" keeps
            // senders containing at least one non-digit; "a12" matches and "12" does not. A row
            // qualifies if it is later than today's 00:00:01, built as a string from local time
            // and compared to chatre_times, or if it still has chatre_ischk=0.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "chatre] where ([chatre_receive]='" + userid + "' and [chatre_sendout] like '%[^0-9]%' and [chatre_times]>'" + System.DateTime.Now.ToString("yyyy-MM-dd 00:00:01") + "') or ([chatre_receive]='" + userid + "' and [chatre_sendout] like '%[^0-9]%' and [chatre_ischk]=0) order by [id] asc").Tables[0];
        }

        /// <summary>
        /// 获得所有的陌生人聊天记录
        /// </summary>
        public static DataTable Ipallchatre(int userid)
        {
            // Uses the same non-digit sender test as Ipchatre but with no time or chatre_ischk
            // condition, so it returns every such row for userid, oldest first.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "chatre] where [chatre_receive]='" + userid + "' and [chatre_sendout] like '%[^0-9]%' order by [id] asc").Tables[0];
        }
        /// <summary>
        /// 获得所有的陌生人聊天记录
        /// </summary>
        public static DataTable mychatre(string artid, int userid)
        {
            // artid names a sender to exclude, and the times bound again comes from
            // Struser.userinfo.times.
            DbParameter[] paraIn = { DbHelper.MakeInParam("@artid", SqlDbType.VarChar, 50, artid ?? ""),
            DbHelper.MakeInParam("@times", SqlDbType.VarChar, 50, Struser.userinfo.times ?? "")};
            // The sender exclusion sits outside the parentheses, so it applies to both branches:
            // direct rows to userid with chatre_ischk=0, and receiver-'0' rows at or after times.
            return DbHelper.Getsealist("select * from [" + Utils.prefix + "chatre] where [chatre_sendout]<>@artid and (([chatre_receive]='" + userid + "' and [chatre_ischk]=0) or ([chatre_receive]='0' and [chatre_times]>=@times)) order by [id] asc", paraIn).Tables[0];
        }
        /// <summary>
        /// 获得所有的陌生人聊天记录
        /// </summary>
        public static int mychatre(int userid)
        {
            DbParameter[] paraIn = { DbHelper.MakeInParam("@times", SqlDbType.VarChar, 50, Struser.userinfo.times ?? "") };
            // Counts direct rows to userid with chatre_ischk=0, plus receiver-'0' rows since times
            // whose chatre_massuser lacks ",userid,". It has no sender exclusion, unlike
            // mychatre(artid, userid).
            return DbHelper.Getnumber("select count(*) from [" + Utils.prefix + "chatre] where ([chatre_receive]='" + userid + "' and [chatre_ischk]=0) or ([chatre_receive]='0' and [chatre_massuser] not like '%," + userid + ",%' and [chatre_times]>=@times)", paraIn);
        }
    }
}
