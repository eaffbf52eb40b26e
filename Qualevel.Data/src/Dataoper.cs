/*
 * Builds row filters for the list pages of each module, reads rows, counts and staff rankings from
 * the shared in-memory XML store, and applies edits to that store. AllTable and TableNumber run
 * the same filter chain, so one gives a page of rows and the other the total count for it. Both
 * read static state (Struser permissions and user info, Utils.states, Utils.cstate, Utils.myid and
 * Strtext.seastr) at call time, so those values must be set before a list is built or counted.
 * IdTable, MyTable and MyTables fetch single rows, and TransTable ranks staff with one extra query
 * per staff row. AddXml, ModiXml, ModiXmls and DelXml change Xmldata.DocXml; AddXml inserts its
 * fragment straight after the opening root tag, and all but DelXml wait while Utils.ismodi is set
 * and then write the whole document with SaveXml.
 */
using System;
using System.Data;
using System.Xml;
using System.Data.SqlClient;
using System.Security.Cryptography;
using Qualevel.Common;

namespace Qualevel.Data
{
    /// <summary>
    /// 处理生成系统的数据
    /// </summary>
    public class Dataoper
    {
        #region 表格数据源函数
        /// <summary>
        /// Builds the filter for one list page. Module picks the table, types picks the filter, and
        /// parms is the numeric value for that filter. Values are joined into the filter string
        /// directly, so parms and the Struser and Utils fields must be numbers, and Strtext.seastr
        /// must be a ready-made clause that starts with " and" when it is not empty. Each branch
        /// must stay identical to TableNumber, or the page count will not match the rows shown.
        /// </summary>
        public static DataTable AllTable(int Module, int types, int parms, int page, int pagesize)
        {
            // Every branch below only assigns SelectStr. Whatever string it holds when the chain
            // ends is the filter handed to XmlTable, together with Order and the paging values.
            string SelectStr = "";
            // This is the default sort for every module except 1 to 4. Those four replace it with
            // Struser.orders inside their own branches.
            string Order = "[id] desc";
            if (Module == 0)   //附件
            {
                // Within this branch Module is always 0, so the first condition reads
                // "[upfile_Module]=0". For example, parms 15 gives "[upfile_Module]=0 and
                // [upfile_artid]=15", which lists the attachments of record 15.
                SelectStr = "[upfile_Module]=" + Module + " and [upfile_artid]=" + parms;
            }
            else if (Module == 1)   //委托新房
            {
                // The property modules 1 to 4 use the user-chosen order in Struser.orders. All
                // other modules keep newest-first by id.
                Order = Struser.orders;
                // In module 1, types 1 is the search view, types 2 to 8 match one id column, types
                // 9 to 12 pick a group of type codes, and any other value gives the first-load
                // view.
                if (types == 1)
                {
                    // A search lists the status picked in its 状态 box (Utils.states, the type code:
                    // 0 unless picked in modules 1 and 3, 3 in 2 and 4) and appends Strtext.seastr.
                    // If seastr is empty, only the type condition applies.
                    SelectStr = "[house_type]=" + Utils.states + " " + Strtext.seastr;
                }
                else if (types == 2)
                {
                    // Types 2 to 8 each fix type 0 and match one id column against parms. For
                    // example, types 3 with parms 12 gives "[house_type]=0 and [house_city]=12".
                    SelectStr = "[house_type]=0 and [house_userid]=" + parms;
                }
                else if (types == 3)
                {
                    SelectStr = "[house_type]=0 and [house_city]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = "[house_type]=0 and [house_fiid]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[house_type]=0 and [house_stores]=" + parms;
                }
                else if (types == 6)
                {
                    SelectStr = "[house_type]=0 and [house_scid]=" + parms;
                }
                else if (types == 7)
                {
                    SelectStr = "[house_type]=0 and [house_esid]=" + parms;
                }
                else if (types == 8)
                {
                    SelectStr = "[house_type]=0 and [house_buid]=" + parms;
                }
                else if (types == 9)
                {
                    // Type codes 0 to 2 and 3 to 5 form two families, so "<3" selects every
                    // entrusted listing and ">2" selects every self-listed one. Module 2 mirrors
                    // this on the same column.
                    SelectStr = "[house_type]<3";
                }
                else if (types == 10)
                {
                    // Types 10 to 12 each select a single code of the entrusted family: 10 gives
                    // code 0, 11 gives code 1 and 12 gives code 2.
                    SelectStr = "[house_type]=0";
                }
                else if (types == 11)
                {
                    SelectStr = "[house_type]=1";
                }
                else if (types == 12)
                {
                    SelectStr = "[house_type]=2";
                }
                else
                {
                    // Any types not listed above lands here, including 0, negative values and
                    // values above 12. The result is the same filter as types 10.
                    SelectStr = "[house_type]=0";   //首次加载

                }
            }
            else if (Module == 2)   //自主新房
            {
                // Module 2 repeats module 1 branch for branch on house_type. The only difference
                // is that it uses the self-listed codes 3 to 5 where module 1 uses 0 to 2.
                Order = Struser.orders;
                // Utils.states has to hold a self-listed code here, otherwise a search in this
                // module would return entrusted rows.
                if (types == 1)
                {
                    SelectStr = "[house_type]=" + Utils.states + " " + Strtext.seastr;
                }
                else if (types == 2)
                {
                    // For example, types 2 with parms 7 gives "[house_type]=3 and
                    // [house_userid]=7".
                    SelectStr = "[house_type]=3 and [house_userid]=" + parms;
                }
                else if (types == 3)
                {
                    SelectStr = "[house_type]=3 and [house_city]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = "[house_type]=3 and [house_fiid]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[house_type]=3 and [house_stores]=" + parms;
                }
                else if (types == 6)
                {
                    SelectStr = "[house_type]=3 and [house_scid]=" + parms;
                }
                else if (types == 7)
                {
                    SelectStr = "[house_type]=3 and [house_esid]=" + parms;
                }
                else if (types == 8)
                {
                    SelectStr = "[house_type]=3 and [house_buid]=" + parms;
                }
                else if (types == 9)
                {
                    SelectStr = "[house_type]>2";
                }
                else if (types == 10)
                {
                    // Types 10, 11 and 12 map to codes 3, 4 and 5, one code for each types value.
                    SelectStr = "[house_type]=3";
                }
                else if (types == 11)
                {
                    SelectStr = "[house_type]=4";
                }
                else if (types == 12)
                {
                    SelectStr = "[house_type]=5";
                }
                else
                {
                    // The first-load view of the self-listed new houses shows code 3 only, the
                    // same as types 10.
                    SelectStr = "[house_type]=3";   //首次加载

                }
            }
            else if (Module == 3)      //委托二手房
            {
                // Module 3 is module 1 moved onto the retail table. It keeps the same types
                // numbering and the entrusted codes 0 to 2, but uses the retail_ columns.
                Order = Struser.orders;
                if (types == 1)
                {
                    // The search view here depends on the same shared values as modules 1 and 2,
                    // so Utils.states and Strtext.seastr must be set for this module before the
                    // call.
                    SelectStr = "[retail_type]=" + Utils.states + " " + Strtext.seastr;
                }
                else if (types == 2)
                {
                    SelectStr = "[retail_type]=0 and [retail_userid]=" + parms;
                }
                else if (types == 3)
                {
                    SelectStr = "[retail_type]=0 and [retail_city]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = "[retail_type]=0 and [retail_fiid]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[retail_type]=0 and [retail_stores]=" + parms;
                }
                else if (types == 6)
                {
                    SelectStr = "[retail_type]=0 and [retail_scid]=" + parms;
                }
                else if (types == 7)
                {
                    SelectStr = "[retail_type]=0 and [retail_esid]=" + parms;
                }
                else if (types == 8)
                {
                    // For example, types 8 with parms 40 gives "[retail_type]=0 and
                    // [retail_buid]=40".
                    SelectStr = "[retail_type]=0 and [retail_buid]=" + parms;
                }
                else if (types == 9)
                {
                    SelectStr = "[retail_type]<3";
                }
                else if (types == 10)
                {
                    SelectStr = "[retail_type]=0";
                }
                else if (types == 11)
                {
                    SelectStr = "[retail_type]=1";
                }
                else if (types == 12)
                {
                    SelectStr = "[retail_type]=2";
                }
                else
                {
                    SelectStr = "[retail_type]=0";   //首次加载

                }
            }

            else if (Module == 4)   //自主二手房
            {
                // Module 4 is module 2 moved onto the retail table. It uses the self-listed codes
                // 3 to 5 and the retail_ columns.
                Order = Struser.orders;
                if (types == 1)
                {
                    SelectStr = "[retail_type]=" + Utils.states + " " + Strtext.seastr;
                }
                else if (types == 2)
                {
                    SelectStr = "[retail_type]=3 and [retail_userid]=" + parms;
                }
                else if (types == 3)
                {
                    SelectStr = "[retail_type]=3 and [retail_city]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = "[retail_type]=3 and [retail_fiid]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[retail_type]=3 and [retail_stores]=" + parms;
                }
                else if (types == 6)
                {
                    SelectStr = "[retail_type]=3 and [retail_scid]=" + parms;
                }
                else if (types == 7)
                {
                    SelectStr = "[retail_type]=3 and [retail_esid]=" + parms;
                }
                else if (types == 8)
                {
                    SelectStr = "[retail_type]=3 and [retail_buid]=" + parms;
                }
                else if (types == 9)
                {
                    // ">2" selects every self-listed retail row and "<3" in module 3 selects every
                    // entrusted one. The two filters together cover all codes from 0 to 5.
                    SelectStr = "[retail_type]>2";
                }
                else if (types == 10)
                {
                    SelectStr = "[retail_type]=3";
                }
                else if (types == 11)
                {
                    SelectStr = "[retail_type]=4";
                }
                else if (types == 12)
                {
                    SelectStr = "[retail_type]=5";
                }
                else
                {
                    SelectStr = "[retail_type]=3";   //首次加载

                }
            }
            else if (Module == 5)   //经济人客源
            {
                // The scope prefix is built from Struser.userinfo and Utils.myid as they are at
                // call time. For example, a permission level of 4 with a city of 21 gives the
                // prefix "[custom_city]=21 and ", and the condition built next is appended to it.
                string my_customstr = "";
                // Scopes rows to the user's permission level: 5 sees all, 4 one city, 3 one
                // project, 2 one store, and any other value only the user's own rows. The prefix
                // ends in " and " because a condition always follows it.
                if (Struser.strperm.custom == 5)  //权限1
                {
                    my_customstr = "";
                }
                else if (Struser.strperm.custom == 4)   //权限2
                {
                    my_customstr = "[custom_city]=" + Struser.userinfo.city + " and ";
                }
                else if (Struser.strperm.custom == 3)   //权限3
                {
                    my_customstr = "[custom_film]=" + Struser.userinfo.filmer + " and ";
                }
                else if (Struser.strperm.custom == 2)   //权限4
                {
                    my_customstr = "[custom_stores]=" + Struser.userinfo.stores + " and ";
                }
                else
                {
                    my_customstr = "[custom_userid]=" + Utils.myid + " and ";
                }
                if (types == 1)
                {
                    // Types 1 to 5 do not use my_customstr, so these filters are not limited to
                    // the user's scope. They are filtered by the client state held in
                    // Utils.states.
                    SelectStr = "[custom_state]=" + Utils.states + " and [custom_retypes]=0 " + Strtext.seastr;
                }
                else if (types == 2)
                {
                    // Types 2 to 5 join the state and retypes conditions to one id column taken
                    // from parms. For example, Utils.states 1 with parms 9 on types 2 gives
                    // "[custom_state]=1 and [custom_retypes]=0 and [custom_city]=9".
                    SelectStr = "[custom_state]=" + Utils.states + " and [custom_retypes]=0 and [custom_city]=" + parms;
                }
                else if (types == 3)
                {
                    SelectStr = "[custom_state]=" + Utils.states + " and [custom_retypes]=0 and [custom_film]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = "[custom_state]=" + Utils.states + " and [custom_retypes]=0 and [custom_stores]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[custom_state]=" + Utils.states + " and [custom_retypes]=0 and [custom_userid]=" + parms;
                }
                else if (types == 6)
                {
                    // A parms of 0 or 1 filters on custom_houtype. A parms of 2 or more drops that
                    // filter and keeps only rows with a city set.
                    if (parms < 2)
                    {
                        // For example, at permission level 2 with stores 5, Utils.states 0 and
                        // parms 1, the filter is "[custom_stores]=5 and [custom_state]=0 and
                        // [custom_retypes]=0 and [custom_houtype]=1".
                        SelectStr = my_customstr + "[custom_state]=" + Utils.states + " and [custom_retypes]=0 and [custom_houtype]=" + parms;
                    }
                    else
                    {
                        SelectStr = my_customstr + "[custom_state]=" + Utils.states + " and [custom_retypes]=0 and [custom_city]>0";
                    }
                }
                else if (types == 7)
                {
                    // Here parms is the client state and not an id, so it replaces Utils.states
                    // for this filter.
                    SelectStr = my_customstr + "[custom_state]=" + parms + " and [custom_retypes]=0 and [custom_city]>0";
                }
                else if (types == 8)
                {
                    // Types 8 has no state condition, so every client with retypes 0 inside the
                    // user's scope is listed, whatever its state.
                    SelectStr = my_customstr + "[custom_retypes]=0";
                }
                else
                {
                    // The default view lists clients in state 0 with retypes 0, limited to the
                    // user's scope.
                    SelectStr = my_customstr + "[custom_retypes]=0 and [custom_state]=0";   //加载委托房源未租售客源

                }
            }

            else if (Module == 6)   //猎户客源
            {
                // Module 6 repeats module 5 branch for branch, with the same scope prefix and the
                // same custom_ columns. The only difference is that it uses custom_retypes=1 where
                // module 5 uses 0.
                string my_customstr = "";
                if (Struser.strperm.custom == 5)  //权限1
                {
                    my_customstr = "";
                }
                else if (Struser.strperm.custom == 4)   //权限2
                {
                    my_customstr = "[custom_city]=" + Struser.userinfo.city + " and ";
                }
                else if (Struser.strperm.custom == 3)   //权限3
                {
                    my_customstr = "[custom_film]=" + Struser.userinfo.filmer + " and ";
                }
                else if (Struser.strperm.custom == 2)   //权限4
                {
                    my_customstr = "[custom_stores]=" + Struser.userinfo.stores + " and ";
                }
                else
                {
                    my_customstr = "[custom_userid]=" + Utils.myid + " and ";
                }
                if (types == 1)
                {
                    // Here too the search clause follows a trailing space, so a non-empty
                    // Strtext.seastr supplies its own leading " and".
                    SelectStr = "[custom_state]=" + Utils.states + " and [custom_retypes]=1 " + Strtext.seastr;
                }
                else if (types == 2)
                {
                    SelectStr = "[custom_state]=" + Utils.states + " and [custom_retypes]=1 and [custom_city]=" + parms;
                }
                else if (types == 3)
                {
                    SelectStr = "[custom_state]=" + Utils.states + " and [custom_retypes]=1 and [custom_film]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = "[custom_state]=" + Utils.states + " and [custom_retypes]=1 and [custom_stores]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[custom_state]=" + Utils.states + " and [custom_retypes]=1 and [custom_userid]=" + parms;
                }
                else if (types == 6)
                {
                    if (parms < 2)
                    {
                        SelectStr = my_customstr + "[custom_state]=" + Utils.states + " and [custom_retypes]=1 and [custom_houtype]=" + parms;
                    }
                    else
                    {
                        SelectStr = my_customstr + "[custom_state]=" + Utils.states + " and [custom_retypes]=1 and [custom_city]>0";
                    }
                }

                else if (types == 7)
                {
                    // For example, parms 2 at permission level 5 gives "[custom_state]=2 and
                    // [custom_retypes]=1 and [custom_city]>0". Utils.states is not used in this
                    // case.
                    SelectStr = my_customstr + "[custom_state]=" + parms + " and [custom_retypes]=1 and [custom_city]>0";
                }

                else if (types == 8)
                {
                    SelectStr = my_customstr + "[custom_retypes]=1";
                }

                else
                {
                    SelectStr = my_customstr + "[custom_retypes]=1 and [custom_state]=0";   //加载正在求租的客源

                }
            }
            else if (Module == 30)   //未认证客源
            {
                // Unverified rows have no owner (userid 0). Modules 30 and 37 differ only in
                // whether a city is set, so together they split the unowned rows that are in state
                // 0.
                SelectStr = "[custom_state]=0 and [custom_userid]=0 and [custom_city]>0";
            }
            else if (Module == 35)   //未认证新房
            {
                // Codes 1 and 4 are the second code of the entrusted family and of the self-listed
                // family, so this filter takes unowned new-house rows of either family that have
                // city 0.
                SelectStr = "([house_type]=1 or [house_type]=4) and [house_userid]=0 and [house_city]=0";
            }

            else if (Module == 36)   //未认证二手房
            {
                // The retail version uses "<=0" on city where module 35 uses "=0", so rows with a
                // negative retail_city also count as unverified.
                SelectStr = "([retail_type]=1 or [retail_type]=4) and [retail_userid]=0 and [retail_city]<=0";
            }

            else if (Module == 37)   //未认证求租客源
            {
                SelectStr = "[custom_state]=0 and [custom_userid]=0 and [custom_city]<=0";
            }

            else if (Module == 7)   //项目属性
            {
                // Any types other than those handled leave SelectStr empty, which is passed on as
                // no condition. The same applies to modules 7 to 13 and 33, and to any unknown
                // Module.
                if (types == 2)
                {
                    // Module 7 filters only in types 2, where parms is matched against film_city.
                    SelectStr = "[film_city]=" + parms;
                }
            }
            else if (Module == 8)   //座栋
            {
                if (types == 1)
                {
                    // "[id]>0" gives the search clause a condition to attach to. With types 1 and
                    // an empty seastr, every row with a positive id is listed.
                    SelectStr = "[id]>0 " + Strtext.seastr;
                }
                else if (types == 3)
                {
                    SelectStr = "[section_city]=" + parms;
                }
                else if (types == 4)
                {
                    // Types 4 matches the project through section_filmid, while module 9 uses
                    // estate_filmer for the same types value. Column names differ from table to
                    // table, so each branch uses its own column.
                    SelectStr = "[section_filmid]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[section_stores]=" + parms;
                }
            }
            else if (Module == 9)   //楼盘
            {
                if (types == 1)
                {
                    // Types 2 has no branch in module 9. It leaves the filter empty in the same
                    // way as any other value that is not handled.
                    SelectStr = "[id]>0 " + Strtext.seastr;
                }
                else if (types == 3)
                {
                    SelectStr = "[estate_city]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = "[estate_filmer]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[estate_stores]=" + parms;
                }
                else if (types == 6)
                {
                    // For example, types 6 with parms 3 gives "[estate_secid]=3", which lists the
                    // estates under one section.
                    SelectStr = "[estate_secid]=" + parms;
                }
            }
            else if (Module == 10)   //单元
            {
                // Module 10 ignores types. Every call filters units by the estate id passed in
                // parms.
                SelectStr = "[build_esid]=" + parms;
            }
            else if (Module == 11)   //楼座列表
            {
            }
            else if (Module == 12)   //项目快讯
            {
                if (types == 1)
                {
                    // Module 12 offers the same search view as modules 8 and 9, and in types 2 it
                    // filters by news_type.
                    SelectStr = "[id]>0 " + Strtext.seastr;
                }
                else if (types == 2)
                {
                    SelectStr = "[news_type]=" + parms;
                }
            }
            else if (Module == 13)   //门店管理
            {
                if (types == 2)
                {
                    // Module 13 uses types 2 for a city and types 3 for a project. The numbering
                    // is shifted by one compared with modules 8 and 9.
                    SelectStr = "[stores_city]=" + parms;
                }
                else if (types == 3)
                {
                    SelectStr = "[stores_filmer]=" + parms;
                }
            }
            else if (Module == 14)   //房管员审核
            {
                // Module 14 builds its scope prefix on the myadm_ columns. The permission levels
                // are read from Struser.strperm.custom, the same field used for the client
                // modules.
                string my_customstr = "";
                if (Struser.strperm.custom == 5)  //权限1
                {
                    my_customstr = "";
                }
                else if (Struser.strperm.custom == 4)   //权限2
                {
                    my_customstr = "[myadm_city]=" + Struser.userinfo.city + " and ";
                }
                else if (Struser.strperm.custom == 3)   //权限3
                {
                    my_customstr = "[myadm_filmer]=" + Struser.userinfo.filmer + " and ";
                }
                else if (Struser.strperm.custom == 2)   //权限4
                {
                    my_customstr = "[myadm_stores]=" + Struser.userinfo.stores + " and ";
                }
                else
                {
                    // At the lowest level, reviews are matched on the record id itself and not on
                    // an owner column.
                    my_customstr = "[id]=" + Utils.myid + " and ";
                }
                if (types == 1)
                {
                    // Types 1 does not use the scope prefix. It lists states 3 and 0 together,
                    // narrowed only by the search clause.
                    SelectStr = "([myadm_state]=3 or [myadm_state]=0) " + Strtext.seastr;
                }
                else if (types == 2)
                {
                    // A caller below admin level 5 who asks for a state of 4 or higher is given
                    // state 3 rows instead.
                    if (parms >= 4 && Struser.strperm.admins < 5)
                    {
                        // For example, parms 4 with Struser.strperm.admins 3 gives the scope
                        // prefix plus "[myadm_state]=3". With admins 5, parms 4 is kept and the
                        // filter reads "[myadm_state]=4".
                        SelectStr = my_customstr + "[myadm_state]=3";
                    }
                    else
                    {
                        SelectStr = my_customstr + "[myadm_state]=" + parms;
                    }
                }
                else if (types == 3)
                {
                    // Types 3 to 5 take the state from Utils.cstate and not from parms, and they
                    // leave out the scope prefix. The rows they return therefore depend on
                    // whatever last set that shared value.
                    SelectStr = "[myadm_state]=" + Utils.cstate + " and [myadm_city]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = "[myadm_state]=" + Utils.cstate + " and [myadm_filmer]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[myadm_state]=" + Utils.cstate + " and [myadm_stores]=" + parms;
                }
                else
                {
                    // Resets the shared review state to 3 as a side effect, so later types 3 to 5
                    // calls filter on state 3 until something else changes Utils.cstate.
                    Utils.cstate = 3;
                    SelectStr = my_customstr + "[myadm_state]=3";
                }
            }
            else if (Module == 17)   //报备列表
            {
                // Module 17 scopes on the turnov_ columns. At the lowest level it uses
                // turnov_pressuser, the user who filed the report.
                string my_customstr = "";
                if (Struser.strperm.custom == 5)  //权限1
                {
                    my_customstr = "";
                }
                else if (Struser.strperm.custom == 4)   //权限2
                {
                    my_customstr = "[turnov_city]=" + Struser.userinfo.city + " and ";
                }
                else if (Struser.strperm.custom == 3)   //权限3
                {
                    my_customstr = "[turnov_film]=" + Struser.userinfo.filmer + " and ";
                }
                else if (Struser.strperm.custom == 2)   //权限4
                {
                    my_customstr = "[turnov_stores]=" + Struser.userinfo.stores + " and ";
                }
                else
                {
                    my_customstr = "[turnov_pressuser]=" + Utils.myid + " and ";
                }
                if (types == 1)
                {
                    // If seastr is empty, the filter ends in a dangling " and ", so a search
                    // clause must be present for types 1.
                    SelectStr = my_customstr + Strtext.seastr;
                }
                else if (types == 2)
                {

                    // At the lowest level the prefix already fixes turnov_pressuser to Utils.myid.
                    // For example, myid 8 with parms 9 then matches no rows, and only parms 8
                    // returns anything.
                    SelectStr = my_customstr + "[turnov_pressuser]=" + parms;
                }
                else if (types == 3)
                {
                    SelectStr = my_customstr + "[turnov_city]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = my_customstr + "[turnov_film]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = my_customstr + "[turnov_stores]=" + parms;
                }
                else
                {
                    // "[id]>0" completes the " and " the prefix ends with, so the default view
                    // lists every report in the user's scope.
                    SelectStr = my_customstr + "[id]>0";
                }
            }
            else if (Module == 19)   //任务说明
            {
                // Module 19 scopes on the taskre_ columns. At the lowest level it uses
                // taskre_userid.
                string my_customstr = "";
                if (Struser.strperm.custom == 5)  //权限1
                {
                    my_customstr = "";
                }
                else if (Struser.strperm.custom == 4)   //权限2
                {
                    my_customstr = "[taskre_city]=" + Struser.userinfo.city + " and ";
                }
                else if (Struser.strperm.custom == 3)   //权限3
                {
                    my_customstr = "[taskre_film]=" + Struser.userinfo.filmer + " and ";
                }
                else if (Struser.strperm.custom == 2)   //权限4
                {
                    my_customstr = "[taskre_stores]=" + Struser.userinfo.stores + " and ";
                }
                else
                {
                    my_customstr = "[taskre_userid]=" + Utils.myid + " and ";
                }
                if (types == 1)
                {
                    // Types 1 matches taskre_adminuser. Types 2 has no branch here, so it falls
                    // through to the default view.
                    SelectStr = my_customstr + "[taskre_adminuser]=" + parms;
                }
                else if (types == 3)
                {
                    SelectStr = my_customstr + "[taskre_city]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = my_customstr + "[taskre_film]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = my_customstr + "[taskre_stores]=" + parms;
                }
                else
                {
                    SelectStr = my_customstr + "[id]>0";
                }
            }
            else if (Module == 20)   //房管动态
            {
                if (types == 2)
                {
                    // Module 20 applies no permission prefix. Types 1 and 3 have no branch and
                    // fall to the default, which shows only the current user's rows.
                    SelectStr = "[trends_userid]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = "[trends_filmer]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[trends_stores]=" + parms;
                }
                else
                {
                    SelectStr = "[trends_userid]=" + Utils.myid;
                }
            }
            else if (Module == 21)  //序列
            {
                if (types == 1)
                {
                    // Module 21 uses the same layout as module 20, plus a search view. The space
                    // after "=" does not change the condition.
                    SelectStr = "[id]>0 " + Strtext.seastr;
                }
                else if (types == 2)
                {
                    SelectStr = "[summar_userid]= " + parms;
                }
                else if (types == 3)
                {
                    SelectStr = "[summar_city]= " + parms;
                }
                else if (types == 4)
                {
                    SelectStr = "[summar_filmer]= " + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[summar_stores]= " + parms;
                }
                else
                {
                    SelectStr = "[summar_userid]= " + Utils.myid;
                }
            }
            else if (Module == 32)  //楼盘收藏夹
            {
                // Module 32 ignores types and parms and always lists the favourites of Utils.myid.
                SelectStr = "[favori_userid]= " + Utils.myid;
            }
            else if (Module == 33)  //组织架构
            {
                if (types == 2)
                {
                    // Module 33 filters only in types 2, where parms is matched against
                    // position_organi.
                    SelectStr = "[position_organi]=" + parms;
                }
            }
            // Passes the zero-based-looking page and page size through to XmlTable, which chooses
            // the rows. The table name comes from Strtext.tablename keyed by the Module number as
            // text.
            return Xmldata.XmlTable(Strtext.tablename(Module.ToString()), SelectStr, Order, page, pagesize);
        }

        //计算分页
        public static int TableNumber(int Module, int types, int parms)
        {
            // This is the same filter chain as AllTable without the Order setup, because a row
            // count does not depend on sort order or paging. A branch changed in one method has to
            // be changed in the other.
            string SelectStr = "";
            if (Module == 0)   //附件
            {
                SelectStr = "[upfile_Module]=" + Module + " and [upfile_artid]=" + parms;
            }
            else if (Module == 1)   //委托新房
            {
                // Modules 1 to 4 here must produce the same strings as in AllTable for every types
                // value, including the search and first-load views, or the number of pages will
                // not fit the rows shown.
                if (types == 1)
                {
                    SelectStr = "[house_type]=" + Utils.states + " " + Strtext.seastr;
                }
                else if (types == 2)
                {
                    SelectStr = "[house_type]=0 and [house_userid]=" + parms;
                }
                else if (types == 3)
                {
                    SelectStr = "[house_type]=0 and [house_city]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = "[house_type]=0 and [house_fiid]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[house_type]=0 and [house_stores]=" + parms;
                }
                else if (types == 6)
                {
                    SelectStr = "[house_type]=0 and [house_scid]=" + parms;
                }
                else if (types == 7)
                {
                    SelectStr = "[house_type]=0 and [house_esid]=" + parms;
                }
                else if (types == 8)
                {
                    SelectStr = "[house_type]=0 and [house_buid]=" + parms;
                }
                else if (types == 9)
                {
                    SelectStr = "[house_type]<3";
                }
                else if (types == 10)
                {
                    SelectStr = "[house_type]=0";
                }
                else if (types == 11)
                {
                    SelectStr = "[house_type]=1";
                }
                else if (types == 12)
                {
                    SelectStr = "[house_type]=2";
                }
                else
                {
                    SelectStr = "[house_type]=0";   //首次加载

                }
            }
            else if (Module == 2)   //自主新房
            {
                if (types == 1)
                {
                    SelectStr = "[house_type]=" + Utils.states + " " + Strtext.seastr;
                }
                else if (types == 2)
                {
                    SelectStr = "[house_type]=3 and [house_userid]=" + parms;
                }
                else if (types == 3)
                {
                    SelectStr = "[house_type]=3 and [house_city]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = "[house_type]=3 and [house_fiid]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[house_type]=3 and [house_stores]=" + parms;
                }
                else if (types == 6)
                {
                    SelectStr = "[house_type]=3 and [house_scid]=" + parms;
                }
                else if (types == 7)
                {
                    SelectStr = "[house_type]=3 and [house_esid]=" + parms;
                }
                else if (types == 8)
                {
                    SelectStr = "[house_type]=3 and [house_buid]=" + parms;
                }
                else if (types == 9)
                {
                    SelectStr = "[house_type]>2";
                }
                else if (types == 10)
                {
                    SelectStr = "[house_type]=3";
                }
                else if (types == 11)
                {
                    SelectStr = "[house_type]=4";
                }
                else if (types == 12)
                {
                    SelectStr = "[house_type]=5";
                }
                else
                {
                    SelectStr = "[house_type]=3";   //首次加载

                }
            }
            else if (Module == 3)      //委托二手房
            {
                if (types == 1)
                {
                    SelectStr = "[retail_type]=" + Utils.states + " " + Strtext.seastr;
                }
                else if (types == 2)
                {
                    SelectStr = "[retail_type]=0 and [retail_userid]=" + parms;
                }
                else if (types == 3)
                {
                    SelectStr = "[retail_type]=0 and [retail_city]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = "[retail_type]=0 and [retail_fiid]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[retail_type]=0 and [retail_stores]=" + parms;
                }
                else if (types == 6)
                {
                    SelectStr = "[retail_type]=0 and [retail_scid]=" + parms;
                }
                else if (types == 7)
                {
                    SelectStr = "[retail_type]=0 and [retail_esid]=" + parms;
                }
                else if (types == 8)
                {
                    SelectStr = "[retail_type]=0 and [retail_buid]=" + parms;
                }
                else if (types == 9)
                {
                    SelectStr = "[retail_type]<3";
                }
                else if (types == 10)
                {
                    SelectStr = "[retail_type]=0";
                }
                else if (types == 11)
                {
                    SelectStr = "[retail_type]=1";
                }
                else if (types == 12)
                {
                    SelectStr = "[retail_type]=2";
                }
                else
                {
                    SelectStr = "[retail_type]=0";   //首次加载

                }
            }
            else if (Module == 4)   //自主二手房
            {
                if (types == 1)
                {
                    SelectStr = "[retail_type]=" + Utils.states + " " + Strtext.seastr;
                }
                else if (types == 2)
                {
                    SelectStr = "[retail_type]=3 and [retail_userid]=" + parms;
                }
                else if (types == 3)
                {
                    SelectStr = "[retail_type]=3 and [retail_city]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = "[retail_type]=3 and [retail_fiid]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[retail_type]=3 and [retail_stores]=" + parms;
                }
                else if (types == 6)
                {
                    SelectStr = "[retail_type]=3 and [retail_scid]=" + parms;
                }
                else if (types == 7)
                {
                    SelectStr = "[retail_type]=3 and [retail_esid]=" + parms;
                }
                else if (types == 8)
                {
                    SelectStr = "[retail_type]=3 and [retail_buid]=" + parms;
                }
                else if (types == 9)
                {
                    SelectStr = "[retail_type]>2";
                }
                else if (types == 10)
                {
                    SelectStr = "[retail_type]=3";
                }
                else if (types == 11)
                {
                    SelectStr = "[retail_type]=4";
                }
                else if (types == 12)
                {
                    SelectStr = "[retail_type]=5";
                }
                else
                {
                    SelectStr = "[retail_type]=3";   //首次加载

                }
            }
            else if (Module == 5)   //经济人客源
            {
                // The scope prefix is built the same way as in AllTable's module 5, so a count
                // made under one permission level matches the page list shown to that level.
                string my_customstr = "";
                if (Struser.strperm.custom == 5)  //权限1
                {
                    my_customstr = "";
                }
                else if (Struser.strperm.custom == 4)   //权限2
                {
                    my_customstr = "[custom_city]=" + Struser.userinfo.city + " and ";
                }
                else if (Struser.strperm.custom == 3)   //权限3
                {
                    my_customstr = "[custom_film]=" + Struser.userinfo.filmer + " and ";
                }
                else if (Struser.strperm.custom == 2)   //权限4
                {
                    my_customstr = "[custom_stores]=" + Struser.userinfo.stores + " and ";
                }
                else
                {
                    my_customstr = "[custom_userid]=" + Utils.myid + " and ";
                }
                if (types == 1)
                {
                    SelectStr = "[custom_state]=" + Utils.states + " and [custom_retypes]=0 " + Strtext.seastr;
                }
                else if (types == 2)
                {
                    SelectStr = "[custom_state]=" + Utils.states + " and [custom_retypes]=0 and [custom_city]=" + parms;
                }
                else if (types == 3)
                {
                    SelectStr = "[custom_state]=" + Utils.states + " and [custom_retypes]=0 and [custom_film]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = "[custom_state]=" + Utils.states + " and [custom_retypes]=0 and [custom_stores]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[custom_state]=" + Utils.states + " and [custom_retypes]=0 and [custom_userid]=" + parms;
                }
                else if (types == 6)
                {
                    if (parms < 2)
                    {
                        SelectStr = my_customstr + "[custom_state]=" + Utils.states + " and [custom_retypes]=0 and [custom_houtype]=" + parms;
                    }
                    else
                    {
                        SelectStr = my_customstr + "[custom_state]=" + Utils.states + " and [custom_retypes]=0 and [custom_city]>0";
                    }
                }
                else if (types == 7)
                {
                    SelectStr = my_customstr + "[custom_state]=" + parms + " and [custom_retypes]=0 and [custom_city]>0";
                }
                else if (types == 8)
                {
                    SelectStr = my_customstr + "[custom_retypes]=0";
                }
                else
                {
                    SelectStr = my_customstr + "[custom_retypes]=0 and [custom_state]=0";   //加载委托房源未租售客源

                }
            }
            else if (Module == 6)   //猎户客源
            {
                string my_customstr = "";
                if (Struser.strperm.custom == 5)  //权限1
                {
                    my_customstr = "";
                }
                else if (Struser.strperm.custom == 4)   //权限2
                {
                    my_customstr = "[custom_city]=" + Struser.userinfo.city + " and ";
                }
                else if (Struser.strperm.custom == 3)   //权限3
                {
                    my_customstr = "[custom_film]=" + Struser.userinfo.filmer + " and ";
                }
                else if (Struser.strperm.custom == 2)   //权限4
                {
                    my_customstr = "[custom_stores]=" + Struser.userinfo.stores + " and ";
                }
                else
                {
                    my_customstr = "[custom_userid]=" + Utils.myid + " and ";
                }
                if (types == 1)
                {
                    SelectStr = "[custom_state]=" + Utils.states + " and [custom_retypes]=1 " + Strtext.seastr;
                }
                else if (types == 2)
                {
                    SelectStr = "[custom_state]=" + Utils.states + " and [custom_retypes]=1 and [custom_city]=" + parms;
                }
                else if (types == 3)
                {
                    SelectStr = "[custom_state]=" + Utils.states + " and [custom_retypes]=1 and [custom_film]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = "[custom_state]=" + Utils.states + " and [custom_retypes]=1 and [custom_stores]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[custom_state]=" + Utils.states + " and [custom_retypes]=1 and [custom_userid]=" + parms;
                }
                else if (types == 6)
                {
                    if (parms < 2)
                    {
                        SelectStr = my_customstr + "[custom_state]=" + Utils.states + " and [custom_retypes]=1 and [custom_houtype]=" + parms;
                    }
                    else
                    {
                        SelectStr = my_customstr + "[custom_state]=" + Utils.states + " and [custom_retypes]=1 and [custom_city]>0";
                    }
                }

                else if (types == 7)
                {
                    SelectStr = my_customstr + "[custom_state]=" + parms + " and [custom_retypes]=1 and [custom_city]>0";
                }

                else if (types == 8)
                {
                    SelectStr = my_customstr + "[custom_retypes]=1";
                }

                else
                {
                    SelectStr = my_customstr + "[custom_retypes]=1 and [custom_state]=0";   //加载正在求租的客源

                }
            }
            else if (Module == 30)   //未认证客源
            {
                SelectStr = "[custom_state]=0 and [custom_userid]=0 and [custom_city]>0";
            }
            else if (Module == 35)   //未认证新房
            {
                SelectStr = "([house_type]=1 or [house_type]=4) and [house_userid]=0 and [house_city]=0";
            }

            else if (Module == 36)   //未认证二手房
            {
                SelectStr = "([retail_type]=1 or [retail_type]=4) and [retail_userid]=0 and [retail_city]<=0";
            }

            else if (Module == 37)   //未认证求租客源
            {
                SelectStr = "[custom_state]=0 and [custom_userid]=0 and [custom_city]<=0";
            }

            else if (Module == 7)   //项目属性
            {
                // As in AllTable, types values without a branch in modules 7 to 13 and 33 leave
                // the filter empty, so the count covers the whole table.
                if (types == 2)
                {
                    SelectStr = "[film_city]=" + parms;
                }
            }
            else if (Module == 8)   //座栋
            {
                if (types == 1)
                {
                    SelectStr = "[id]>0 " + Strtext.seastr;
                }
                else if (types == 3)
                {
                    SelectStr = "[section_city]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = "[section_filmid]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[section_stores]=" + parms;
                }
            }
            else if (Module == 9)   //楼盘
            {
                if (types == 1)
                {
                    SelectStr = "[id]>0 " + Strtext.seastr;
                }
                else if (types == 3)
                {
                    SelectStr = "[estate_city]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = "[estate_filmer]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[estate_stores]=" + parms;
                }
                else if (types == 6)
                {
                    SelectStr = "[estate_secid]=" + parms;
                }
            }
            else if (Module == 10)   //单元
            {
                // Module 10 counts with the same "[build_esid]=" filter as the list, whatever
                // types is.
                SelectStr = "[build_esid]=" + parms;
            }
            else if (Module == 12)   //项目快讯
            {
                if (types == 1)
                {
                    SelectStr = "[id]>0 " + Strtext.seastr;
                }
                else if (types == 2)
                {
                    SelectStr = "[news_type]=" + parms;
                }
            }
            else if (Module == 13)   //门店管理
            {
                if (types == 2)
                {
                    SelectStr = "[stores_city]=" + parms;
                }
                else if (types == 3)
                {
                    SelectStr = "[stores_filmer]=" + parms;
                }
            }
            else if (Module == 14)   //房管员审核
            {
                string my_customstr = "";
                if (Struser.strperm.custom == 5)  //权限1
                {
                    my_customstr = "";
                }
                else if (Struser.strperm.custom == 4)   //权限2
                {
                    my_customstr = "[myadm_city]=" + Struser.userinfo.city + " and ";
                }
                else if (Struser.strperm.custom == 3)   //权限3
                {
                    my_customstr = "[myadm_filmer]=" + Struser.userinfo.filmer + " and ";
                }
                else if (Struser.strperm.custom == 2)   //权限4
                {
                    my_customstr = "[myadm_stores]=" + Struser.userinfo.stores + " and ";
                }
                else
                {
                    my_customstr = "[id]=" + Utils.myid + " and ";
                }
                if (types == 1)
                {
                    SelectStr = "([myadm_state]=3 or [myadm_state]=0) " + Strtext.seastr;
                }
                else if (types == 2)
                {
                    // The state downgrade has to match AllTable. Otherwise a caller below admin
                    // level 5 would get a count for state 4 while the list shows state 3.
                    if (parms >= 4 && Struser.strperm.admins < 5)
                    {
                        SelectStr = my_customstr + "[myadm_state]=3";
                    }
                    else
                    {
                        SelectStr = my_customstr + "[myadm_state]=" + parms;
                    }
                }
                else if (types == 3)
                {
                    SelectStr = "[myadm_state]=" + Utils.cstate + " and [myadm_city]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = "[myadm_state]=" + Utils.cstate + " and [myadm_filmer]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[myadm_state]=" + Utils.cstate + " and [myadm_stores]=" + parms;
                }
                else
                {
                    // Keep this side effect in step with AllTable: counting the default view also
                    // sets Utils.cstate to 3.
                    Utils.cstate = 3;
                    SelectStr = my_customstr + "[myadm_state]=3";
                }
            }
            else if (Module == 17)   //报备列表
            {
                string my_customstr = "";
                if (Struser.strperm.custom == 5)  //权限1
                {
                    my_customstr = "";
                }
                else if (Struser.strperm.custom == 4)   //权限2
                {
                    my_customstr = "[turnov_city]=" + Struser.userinfo.city + " and ";
                }
                else if (Struser.strperm.custom == 3)   //权限3
                {
                    my_customstr = "[turnov_film]=" + Struser.userinfo.filmer + " and ";
                }
                else if (Struser.strperm.custom == 2)   //权限4
                {
                    my_customstr = "[turnov_stores]=" + Struser.userinfo.stores + " and ";
                }
                else
                {
                    my_customstr = "[turnov_pressuser]=" + Utils.myid + " and ";
                }
                if (types == 1)
                {
                    // The count for this view uses the prefix and search clause exactly as
                    // AllTable does.
                    SelectStr = my_customstr + Strtext.seastr;
                }
                else if (types == 2)
                {

                    SelectStr = my_customstr + "[turnov_pressuser]=" + parms;
                }
                else if (types == 3)
                {
                    SelectStr = my_customstr + "[turnov_city]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = my_customstr + "[turnov_film]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = my_customstr + "[turnov_stores]=" + parms;
                }
                else
                {
                    SelectStr = my_customstr + "[id]>0";
                }
            }
            else if (Module == 19)   //任务说明
            {
                string my_customstr = "";
                if (Struser.strperm.custom == 5)  //权限1
                {
                    my_customstr = "";
                }
                else if (Struser.strperm.custom == 4)   //权限2
                {
                    my_customstr = "[taskre_city]=" + Struser.userinfo.city + " and ";
                }
                else if (Struser.strperm.custom == 3)   //权限3
                {
                    my_customstr = "[taskre_film]=" + Struser.userinfo.filmer + " and ";
                }
                else if (Struser.strperm.custom == 2)   //权限4
                {
                    my_customstr = "[taskre_stores]=" + Struser.userinfo.stores + " and ";
                }
                else
                {
                    my_customstr = "[taskre_userid]=" + Utils.myid + " and ";
                }
                if (types == 1)
                {
                    SelectStr = my_customstr + "[taskre_adminuser]=" + parms;
                }
                else if (types == 3)
                {
                    SelectStr = my_customstr + "[taskre_city]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = my_customstr + "[taskre_film]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = my_customstr + "[taskre_stores]=" + parms;
                }
                else
                {
                    SelectStr = my_customstr + "[id]>0";
                }
            }
            else if (Module == 20)   //房管动态
            {
                if (types == 2)
                {
                    SelectStr = "[trends_userid]=" + parms;
                }
                else if (types == 4)
                {
                    SelectStr = "[trends_filmer]=" + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[trends_stores]=" + parms;
                }

                else
                {
                    // The default count covers only the current user's rows, the same as the
                    // default list.
                    SelectStr = "[trends_userid]=" + Utils.myid;
                }
            }
            else if (Module == 21)  //序列
            {
                if (types == 1)
                {
                    SelectStr = "[id]>0 " + Strtext.seastr;
                }
                else if (types == 2)
                {
                    SelectStr = "[summar_userid]= " + parms;
                }
                else if (types == 3)
                {
                    SelectStr = "[summar_city]= " + parms;
                }
                else if (types == 4)
                {
                    SelectStr = "[summar_filmer]= " + parms;
                }
                else if (types == 5)
                {
                    SelectStr = "[summar_stores]= " + parms;
                }
                else
                {
                    SelectStr = "[summar_userid]= " + Utils.myid;
                }
            }
            else if (Module == 32)  //楼盘收藏夹
            {
                SelectStr = "[favori_userid]= " + Utils.myid;
            }
            else if (Module == 33)  //组织架构
            {
                if (types == 2)
                {
                    SelectStr = "[position_organi]=" + parms;
                }
            }

            // Counts the rows matched by the same filter as AllTable. Module 11 has no branch
            // here, so it counts with an empty filter.
            return Xmldata.XmlNumber(Strtext.tablename(Module.ToString()), SelectStr);
        }

        //根据id调出一个表格
        public static DataTable IdTable(int Module, int artid)
        {
            // Fetches at most one row, page 0 with size 1, by id. The result is empty when the id
            // is not found.
            return Xmldata.XmlTable(Strtext.tablename(Module.ToString()), "[id]=" + artid, "[id] desc", 0, 1);
        }
        //根据条件判断调出一个表格
        public static DataTable MyTables(string tablename, string seach)
        {
            // The condition string is passed through unchanged, and newest-first order means the
            // highest id wins when several rows match.
            return Xmldata.XmlTable(tablename, seach, "[id] desc", 0, 1);
        }

        //通用调出一个表格
        public static DataTable MyTable(string tablename, int artid)
        {
            // This works like IdTable, but the caller names the table directly instead of passing
            // a module number through Strtext.tablename.
            return Xmldata.XmlTable(tablename, "[id]=" + artid, "[id] desc", 0, 1);
        }

        //进一步筛选排序，一般用于动态表转换
        public static DataTable TransTable(DataTable oldtable, int Types, int Size)
        {

            // Builds a staff ranking from a table of staff rows keyed by "id". Types selects the
            // measure: 1 sums progress points, 2 counts reports, 3 counts reviews, 4 counts
            // listings and 5 counts clients, all since the first of the current month. Any other
            // value returns an empty table with no columns.
            if (Types == 1)   //工作量
            {
                // tonsint counts the rows copied into the result. The copy loop compares it with
                // Size to stop at the top entries.
                int tonsint = 0;  //二手数量
                // Adds a column to the caller's table, so calling TransTable twice with Types 1 on
                // the same table throws because "abc" already exists. The same holds for the
                // columns added by the other branches.
                oldtable.Columns.Add("abc", Type.GetType("System.Int32"));
                // Each staff row triggers one query over the progre table, so the work grows with
                // the number of staff rows.
                foreach (DataRow row in oldtable.Rows)
                {
                    // Counts only progress rows with progre_around=3 whose time string sorts after
                    // the first second of the current month, so the figure resets at each month
                    // start. The comparison is on text, so progre_times must use the same
                    // yyyy-MM-dd HH:mm:ss layout for the ordering to hold.
                    DataTable mytidt = Xmldata.XmlTable("progre", "[progre_around]=3 and [progre_times]>'" + DateTime.Now.ToString("yyyy-MM-01 00:00:01") + "' and [progre_myid]=" + row["id"].ToString());
                    // For example, a member with three matching rows whose progre_interm values
                    // are 2, 3 and 5 gets abc 10.
                    if (mytidt.Rows.Count > 0)
                    {
                        // The sum comes back as an object and is turned into an int through its
                        // string form by Utils.Maths; a member with no matching rows takes the
                        // else branch and gets 0.
                        row["abc"] = Utils.Maths(mytidt.Compute("sum([progre_interm])", "1>0").ToString());
                    }
                    else
                    {
                        row["abc"] = 0;
                    }
                }

                // Select with an empty filter takes every row and only sorts by the score.
                DataRow[] foundRows;
                // Ranks by the month-to-date total just written into "abc"; only this branch stops
                // after Size rows, the other branches return every row in ranked order.
                foundRows = oldtable.Select("", "[abc] desc");
                // Clone copies the schema, including the column just added, so ImportRow keeps the
                // computed score on each copied row.
                DataTable newtdt = oldtable.Clone();
                newtdt.Clear();
                foreach (DataRow datarow in foundRows)
                {
                    // For example, Size 3 over five staff rows stops after the third import, once
                    // tonsint reaches 3, so the top three are returned.
                    tonsint++;
                    newtdt.ImportRow(datarow);
                    // Size of 0 or less still copies one row, because the check runs after the
                    // first import.
                    if (tonsint >= Size) { break; }
                }
                return newtdt;
            }
            else if (Types == 2)  //贡献量
            {
                // The contribution score is the number of turnov rows added since the start of the
                // month where this member is turnov_pressuser.
                oldtable.Columns.Add("gongxian", Type.GetType("System.Int32"));
                foreach (DataRow row in oldtable.Rows)
                {
                    // Each row triggers its own query over the store, so the cost grows with the
                    // number of staff rows times the size of the turnov table.
                    row["gongxian"] = Xmldata.XmlNumber("turnov", "[turnov_addtimes]>'" + DateTime.Now.ToString("yyyy-MM-01 00:00:01") + "' and [turnov_pressuser]=" + row["id"].ToString());
                }
                DataRow[] foundRows;
                // The ranked rows are copied into a clone, so the returned table is separate from
                // oldtable. oldtable keeps the added column and the scores written into it.
                foundRows = oldtable.Select("", "[gongxian] desc");
                DataTable newtdt = oldtable.Clone();
                newtdt.Clear();
                foreach (DataRow datarow in foundRows)
                {
                    newtdt.ImportRow(datarow);
                }
                return newtdt;
            }
            else if (Types == 3)  //评论量
            {
                // The review score counts commen rows since the start of the month, matched on
                // commen_useid.
                oldtable.Columns.Add("gongxian2", Type.GetType("System.Int32"));
                foreach (DataRow row in oldtable.Rows)
                {
                    row["gongxian2"] = Xmldata.XmlNumber("commen", "[commen_times]>'" + DateTime.Now.ToString("yyyy-MM-01 00:00:01") + "' and [commen_useid]=" + row["id"].ToString());
                }
                DataRow[] foundRows;
                foundRows = oldtable.Select("", "[gongxian2] desc");
                DataTable newtdt = oldtable.Clone();
                newtdt.Clear();
                foreach (DataRow datarow in foundRows)
                {
                    newtdt.ImportRow(datarow);
                }
                return newtdt;
            }
            else if (Types == 4)  //委托量
            {
                // The listing score counts rows in the houser table since the start of the month,
                // matched on house_userid. It does not filter on house_type, so entrusted and
                // self-listed rows are both counted.
                oldtable.Columns.Add("gongxian3", Type.GetType("System.Int32"));
                foreach (DataRow row in oldtable.Rows)
                {
                    row["gongxian3"] = Xmldata.XmlNumber("houser", "[house_times]>'" + DateTime.Now.ToString("yyyy-MM-01 00:00:01") + "' and [house_userid]=" + row["id"].ToString());
                }
                DataRow[] foundRows;
                foundRows = oldtable.Select("", "[gongxian3] desc");
                DataTable newtdt = oldtable.Clone();
                newtdt.Clear();
                foreach (DataRow datarow in foundRows)
                {
                    newtdt.ImportRow(datarow);
                }
                return newtdt;
            }
            else if (Types == 5)  //客源量
            {
                // The client score counts custom rows of any state and retypes since the start of
                // the month, matched on custom_userid.
                oldtable.Columns.Add("gongxian4", Type.GetType("System.Int32"));
                foreach (DataRow row in oldtable.Rows)
                {
                    row["gongxian4"] = Xmldata.XmlNumber("custom", "[custom_times]>'" + DateTime.Now.ToString("yyyy-MM-01 00:00:01") + "' and [custom_userid]=" + row["id"].ToString());
                }
                DataRow[] foundRows;
                foundRows = oldtable.Select("", "[gongxian4] desc");
                DataTable newtdt = oldtable.Clone();
                newtdt.Clear();
                foreach (DataRow datarow in foundRows)
                {
                    newtdt.ImportRow(datarow);
                }
                return newtdt;
            }

            else
            {
                // In this case oldtable gets no new column, and the caller receives a table with
                // no columns and no rows.
                return new DataTable();
            }
        }


        #endregion
        #region 增删改查方法

        //在线新增后，追加到xml中
        public static void AddXml(string xmlstr)
        {
            // While another edit holds Utils.ismodi, this waits one second and calls itself again.
            // There is no retry limit, so a flag that is never cleared keeps the thread sleeping
            // and deepens the stack on every retry.
            if (Utils.ismodi)
            {
                // Sleep blocks the calling thread for the whole second. This method only reads
                // Utils.ismodi and never sets it, so whatever code sets the flag decides when the
                // wait ends.
                System.Threading.Thread.Sleep(1000);
                AddXml(xmlstr);
            }
            else
            {
                //读取最新
                string about = Xmldata.DocXml.OuterXml;
                //新增
                about = about.Replace("<?xml version=\"1.0\" encoding=\"UTF-8\"?><rootnode>", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><rootnode>" + xmlstr);

                //重载xml
                XmlDocument xmldoc = new XmlDocument();
                // Reparsing before assigning means a malformed fragment throws here, leaving
                // DocXml unchanged and the file unwritten.
                xmldoc.LoadXml(about.Trim());
                // The new document replaces the shared one before it is written, so readers see
                // the new record even if the save then fails.
                Xmldata.DocXml = xmldoc;

                //文件写入
                Xmldata.SaveXml(about);
            }
        }
        //在线数据表集合更新，修改
        public static void ModiXml(string tablename, string strValue, string xmlstr)
        {
            // While the flag is set, this waits the same way as AddXml and then calls itself with
            // the same arguments.
            if (Utils.ismodi)
            {
                System.Threading.Thread.Sleep(1000);
                ModiXml(tablename, strValue, xmlstr);
            }
            else
            {
                // Like AddXml, this retries every second for as long as Utils.ismodi stays set,
                // with no limit.
                XmlNodeList nodeList = Xmldata.DocXml.GetElementsByTagName(tablename);
                // GetElementsByTagName matches elements with this tag at any depth in the
                // document, in document order. The first node that Xmldata.InXmlNode matches on
                // its id field is the one that changes.
                foreach (XmlNode node in nodeList)
                {
                    // Only the first element with this tag whose id matches is changed. If none
                    // matches, nothing changes, but the file is still rewritten.
                    if (Xmldata.InXmlNode(node, "id", strValue))
                    {
                        // Assigning InnerXml replaces all child fields, so xmlstr must hold the
                        // full record, including the id field, or later lookups by id will miss
                        // it.
                        node.InnerXml = xmlstr;
                        break;
                    }
                }

                // The whole document is serialised and written, whether or not a node matched.
                Xmldata.SaveXml(Xmldata.DocXml.OuterXml);
            }
        }


        //在线大量批量修改，针对权限
        public static void ModiXmls(DataTable mylist, string tablename, int module)
        {
            // The wait-and-retry loop is the same as in ModiXml. Each retry adds a call to the
            // stack until the flag clears.
            if (Utils.ismodi)
            {
                System.Threading.Thread.Sleep(1000);
                ModiXmls(mylist, tablename, module);
            }
            else
            {
                // The node list is fetched once and searched from the start for each row, so the
                // work grows with the number of rows times the number of nodes with this tag.
                XmlNodeList nodeList = Xmldata.DocXml.GetElementsByTagName(tablename);
                foreach (DataRow tizi in mylist.Rows)
                {
                    // xmlstr is rebuilt for each row, so each matched node receives exactly the
                    // fields of its own row.
                    string xmlstr = "";
                    // For example, a row with id 12 stored as Int32 and name "ab" gives "<str
                    // name="id" Type="System.Int32">12</str><str name="name"
                    // Type="System.String">ab</str>".
                    for (int i = 0; i < mylist.Columns.Count; i++)
                    {
                        // Each field keeps its runtime type name in the Type attribute, which is
                        // written so the value can be read back as that type.
                        string abstr = tizi[i].GetType().ToString();
                        // DBNull cells are stored as strings. Their ToString is empty, so a null
                        // field comes back as an empty string and not as null.
                        if (tizi[i].GetType().ToString() == "System.DBNull") { abstr = "System.String"; }
                        // The value goes through Utils.FilterXml before being embedded, while the
                        // column name is inserted as it stands, so column names must already be
                        // valid inside an attribute.
                        xmlstr = xmlstr + "<str name=\"" + mylist.Columns[i].ColumnName + "\" Type=\"" + abstr + "\">" + Utils.FilterXml(tizi[i].ToString()) + "</str>";
                    }
                    // The matching node has its child fields replaced as a whole, so columns
                    // missing from mylist are dropped from the stored record.
                    foreach (XmlNode node in nodeList)
                    {
                        // tizi["id"] needs mylist to have a column named "id". Without one this
                        // line throws before anything is saved.
                        if (Xmldata.InXmlNode(node, "id", tizi["id"].ToString()))
                        {
                            // InnerXml parses xmlstr, so a value that FilterXml leaves as invalid
                            // XML throws here.
                            node.InnerXml = xmlstr;
                            break;
                        }
                    }
                    // A history entry is written for every row in mylist, even when no node with
                    // that id was found and nothing was changed.
                    DbInsert.Inserthistory("", 1, module, Utils.Maths(tizi["id"].ToString()), Utils.myid);
                }

                // The file is written once after all rows, so an exception partway through leaves
                // earlier nodes changed in memory but not saved.
                Xmldata.SaveXml(Xmldata.DocXml.OuterXml);
            }
        }
        //在线数据表集合更新，删除
        public static void DelXml(string tablename, string strValue)
        {
            // Unlike the other edit methods, this does not wait on Utils.ismodi and does not save,
            // so the removal exists only in memory until a later save writes the whole document.
            XmlNodeList nodeList = Xmldata.DocXml.GetElementsByTagName(tablename);
            // As in ModiXml, the search runs over every element with the given tag and compares
            // ids through Xmldata.InXmlNode.
            foreach (XmlNode node in nodeList)
            {
                // Only the first matching node is removed, so a second record with the same id
                // stays in the document.
                if (Xmldata.InXmlNode(node, "id", strValue))
                {
                    // Removing the node during the foreach is safe here only because the loop
                    // breaks right after; removing more than one would disturb the live
                    // XmlNodeList.
                    node.ParentNode.RemoveChild(node);
                    // Leaving the loop right after the removal stops iteration over a list that
                    // has just changed underneath it.
                    break;
                }
            }
        }
        #endregion
    }
}
