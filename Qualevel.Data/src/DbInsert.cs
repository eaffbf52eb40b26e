/*
 * Writes new records into the application's database, one row per call, with each public method
 * aimed at a single table whose name is Utils.prefix followed by a fixed suffix. A typical method
 * first packs its arguments into named DbParameter objects with DbHelper.MakeInParam and builds a
 * matching INSERT. It then runs the statement through DbHelper.ExecuteInsert and passes the
 * returned DataTable to Xmloper.AddXmlStr and Dataoper.AddXml. Finally it calls Inserthistory with
 * the id that Strtext.tableid reads from that same DataTable. The static Utils members prefix,
 * myid, Module and artid are read at call time, so they must be set before an insert runs. Most
 * methods report success as a bool and turn any exception into false; Insertmodire and
 * Inserthistory return nothing and swallow errors, and Insertchatre and Inserthistory skip the XML
 * and history steps.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Data.SqlClient;
using Qualevel.Common;
using System.Data.Common;
namespace Qualevel.Data
{
	/// <summary>
	/// Holds only static methods and no fields, so it keeps no state of its own between calls.
	/// Everything a call needs comes from its arguments or from the static Utils members it reads.
	/// Inserthistory is the shared helper: every other method here except Insertchatre calls it
	/// once its insert and XML steps have run.
	/// </summary>
	public class DbInsert
	{        
        /// <summary>
        /// 添加房源
        /// </summary>
        public static bool Inserthouse(string title, string lot, string address, string unit, string roomno, string decor, string contact, string property, string prono, string propertype, string tel, string pricetype, string wpricetype, string perip, string infra, string proadm, string proice, string proicetype, string pronat, int addate, string tranfees, string differ, string toward, string protype, string constru, string status, string seehou, string keyloca, int payme, string thisno, string pinyin, string pinyinabb, string detail, string wdetail, decimal area, decimal price, decimal wprice, int spartroom, int sparthall, int bath, int balcony, int types, int fiid, int scid,int esid, int buid, int userid, int floor, int allfloor, int recs, int licit, int commiss, int stores, int nearby, int unitprice,int sztime)
		{
            // Everything from building parameters to writing history sits in one try, and the
            // catch turns any exception into false without rethrowing, so callers learn only that
            // the call failed, not why. If ExecuteInsert throws, the XML and history steps never
            // run. An exception from the XML step, however, comes after the row was written, so a
            // false result does not by itself prove the row is absent; the same holds for every
            // bool method that follows this pattern.
            try
            {                
                // Each entry pairs a placeholder name with a SQL type and a size. Text goes in as
                // VarChar with widths from 50 to 1000, counts and ids as Int of size 4, and area,
                // price and wprice as Decimal with size 9. The order of this array does not follow
                // the VALUES list (@payme, for example, is declared far below @keyloca but placed
                // right after it in VALUES). The name is what links an entry to its placeholder,
                // so a new field needs a MakeInParam entry whose name matches the placeholder
                // exactly.
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@title", SqlDbType.VarChar,50,title),
                        DbHelper.MakeInParam("@lot", SqlDbType.VarChar,50,lot),
						DbHelper.MakeInParam("@address", SqlDbType.VarChar,500,address),
						DbHelper.MakeInParam("@unit", SqlDbType.VarChar,500,unit),
						DbHelper.MakeInParam("@roomno", SqlDbType.VarChar,500,roomno),
						DbHelper.MakeInParam("@decor", SqlDbType.VarChar,50,decor),
						DbHelper.MakeInParam("@contact", SqlDbType.VarChar,500,contact),
						DbHelper.MakeInParam("@property", SqlDbType.VarChar,500,property),
						DbHelper.MakeInParam("@prono", SqlDbType.VarChar,500,prono),
						DbHelper.MakeInParam("@propertype", SqlDbType.VarChar,50,propertype),
						DbHelper.MakeInParam("@tel", SqlDbType.VarChar,500,tel),
						DbHelper.MakeInParam("@pricetype", SqlDbType.VarChar,50,pricetype),
						DbHelper.MakeInParam("@wpricetype", SqlDbType.VarChar,50,wpricetype),
						DbHelper.MakeInParam("@perip", SqlDbType.VarChar,50,perip),
						DbHelper.MakeInParam("@infra", SqlDbType.VarChar,50,infra),
						DbHelper.MakeInParam("@proadm", SqlDbType.VarChar,50,proadm),
						DbHelper.MakeInParam("@proice", SqlDbType.VarChar,50,proice),
						DbHelper.MakeInParam("@proicetype", SqlDbType.VarChar,50,proicetype),
						DbHelper.MakeInParam("@pronat", SqlDbType.VarChar,50,pronat),
						DbHelper.MakeInParam("@addate", SqlDbType.Int,4,addate),
						DbHelper.MakeInParam("@tranfees", SqlDbType.VarChar,50,tranfees),
						DbHelper.MakeInParam("@differ", SqlDbType.VarChar,50,differ),
						DbHelper.MakeInParam("@toward", SqlDbType.VarChar,50,toward),
						DbHelper.MakeInParam("@protype", SqlDbType.VarChar,50,protype),
						DbHelper.MakeInParam("@constru", SqlDbType.VarChar,50,constru),
						DbHelper.MakeInParam("@status", SqlDbType.VarChar,50,status),
						DbHelper.MakeInParam("@seehou", SqlDbType.VarChar,50,seehou),
						DbHelper.MakeInParam("@keyloca", SqlDbType.VarChar,50,keyloca),
						DbHelper.MakeInParam("@thisno", SqlDbType.VarChar,50,thisno),
						DbHelper.MakeInParam("@pinyin", SqlDbType.VarChar,200,pinyin),
						DbHelper.MakeInParam("@pinyinabb", SqlDbType.VarChar,50,pinyinabb),
						DbHelper.MakeInParam("@detail", SqlDbType.VarChar,1000,detail),
						DbHelper.MakeInParam("@wdetail", SqlDbType.VarChar,1000,wdetail),
						DbHelper.MakeInParam("@area",SqlDbType.Decimal,9,area),
						DbHelper.MakeInParam("@price",SqlDbType.Decimal,9,price),
						DbHelper.MakeInParam("@wprice",SqlDbType.Decimal,9,wprice),
						DbHelper.MakeInParam("@spartroom", SqlDbType.Int,4,spartroom),
						DbHelper.MakeInParam("@sparthall", SqlDbType.Int,4,sparthall),
						DbHelper.MakeInParam("@bath", SqlDbType.Int,4,bath),
						DbHelper.MakeInParam("@balcony", SqlDbType.Int,4,balcony),
						DbHelper.MakeInParam("@payme", SqlDbType.Int,4,payme),
						DbHelper.MakeInParam("@types", SqlDbType.Int,4,types),
						DbHelper.MakeInParam("@fiid", SqlDbType.Int,4,fiid),
						DbHelper.MakeInParam("@scid", SqlDbType.Int,4,scid),
                        DbHelper.MakeInParam("@esid", SqlDbType.Int,4,esid),
						DbHelper.MakeInParam("@buid", SqlDbType.Int,4,buid),
						DbHelper.MakeInParam("@userid", SqlDbType.Int,4,userid),
						DbHelper.MakeInParam("@floor", SqlDbType.Int,4,floor),
						DbHelper.MakeInParam("@allfloor", SqlDbType.Int,4,allfloor),
						DbHelper.MakeInParam("@recs", SqlDbType.Int,4,recs),
						DbHelper.MakeInParam("@licit", SqlDbType.Int,4,licit),
						DbHelper.MakeInParam("@commiss", SqlDbType.Int,4,commiss),
						DbHelper.MakeInParam("@stores", SqlDbType.Int,4,stores),
                        DbHelper.MakeInParam("@nearby", SqlDbType.Int,4,nearby),
                        DbHelper.MakeInParam("@unitprice", SqlDbType.Int,4,unitprice),
                        DbHelper.MakeInParam("@city", SqlDbType.Int,4,Strtext.fitoci(fiid)),
                        DbHelper.MakeInParam("@sztime", SqlDbType.Int,4,sztime)
                    };
                // The table name is the only text concatenated into the statement, and
                // Utils.prefix is read anew on every call. Columns and placeholders pair up by
                // position: [house_type] takes @types and [house_rec] takes @recs. The lists end
                // with [house_sztime],[house_city] against @sztime,@city. The city value is not an
                // argument at all: @city is filled from Strtext.fitoci(fiid), so a house row's
                // city always follows the fiid passed in.
                string sql="Insert Into ["+Utils.prefix+"houser]"
					+" ([house_title],[house_lot],[house_address],[house_unit],[house_roomno],[house_decor],"
					+" [house_contact],[house_property],[house_prono],[house_propertype],[house_tel],"
					+" [house_pricetype],[house_wpricetype],[house_perip],[house_infra],[house_proadm],"
					+" [house_proice],[house_proicetype],[house_pronat],[house_addate],[house_tranfees],"
					+" [house_differ],[house_toward],[house_protype],[house_constru],[house_status],[house_seehou],"
					+" [house_keyloca],[house_payme],[house_thisno],[house_pinyin],[house_pinyinabb],[house_detail],"
					+" [house_wdetail],[house_area],[house_price],[house_wprice],[house_spartroom],[house_sparthall],"
					+" [house_bath],[house_balcony],[house_type],[house_fiid],[house_scid],[house_esid],[house_buid],"
					+" [house_userid],[house_floor],[house_allfloor],[house_rec],[house_licit],[house_commiss],"
                    +" [house_stores],[house_nearby],[house_unitprice],[house_sztime],[house_city])"
					+" values(@title,@lot,@address,@unit,@roomno,@decor,@contact,@property,@prono,@propertype,@tel,"
					+" @pricetype,@wpricetype,@perip,@infra,@proadm,@proice,@proicetype,@pronat,@addate,@tranfees,"
					+" @differ,@toward,@protype,@constru,@status,@seehou,@keyloca,@payme,@thisno,@pinyin,@pinyinabb,"
					+" @detail,@wdetail,@area,@price,@wprice,@spartroom,@sparthall,@bath,@balcony,@types,@fiid,@scid,"
                    +" @esid,@buid,@userid,@floor,@allfloor,@recs,@licit,@commiss,@stores,@nearby,@unitprice,@sztime,@city)";
				// ExecuteInsert receives the table suffix along with the statement and parameters
				// and returns a DataTable. That table, not a plain id, is what both following
				// lines read, so the insert has to run before them.
				DataTable myid=DbHelper.ExecuteInsert(sql,"houser",parms);
				// The returned DataTable is turned into an XML string tagged with the same suffix
				// and handed to Dataoper.AddXml. This step is inside the try after the row is
				// written, so if it throws the method returns false although the insert already
				// happened.
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"houser"));
				// Records the insert in history with an empty name, type 0, the current
				// Utils.Module, the id Strtext.tableid extracts from the DataTable, and Utils.myid
				// as the user. Inserthistory catches its own errors, so a failed history write
				// cannot turn this result into false.
				Inserthistory("",0,Utils.Module,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                // Reached on any exception from the steps above; the exception object is
                // discarded, so nothing is logged here and callers see only false.
                return false;
            }
		}

        /// <summary>
        /// 添加商铺
        /// </summary>
        public static bool Insertretail(string title, string lot, string address, string unit, string roomno, string decor, string contact, string property, string prono, string propertype, string tel, string pricetype, string wpricetype, string tranfees, string perip, string infra, string proadm, string proice, string proicetype, string commer, string status, string mortgage, string toward, string business, int addate, decimal rentmoney, string rentype, string seehou, string keyloca, string thisno, string pinyin, string pinyinabb, string detail, string wdetail, decimal bay, decimal intodeep, decimal area, decimal price, decimal wprice, int licit, int commiss, int userid, int payme, int types, int floor, int allfloor, int recs, int buid, int esid, int scid, int fiid, int stores, int nearby, int unitprice, int sztime)
		{
            // Works like Inserthouse but writes the retail table with its own field set.
            // rentmoney, bay and intodeep join area, price and wprice as Decimal values. The
            // house-only counts of rooms, halls, baths and balconies do not appear, and commer,
            // mortgage, business and rentype take their place among the 50-character strings.
            try
            {                
                // As in Inserthouse, the array order is not the VALUES order; @tranfees sits
                // between @wpricetype and @perip in both, but @commiss and @userid are declared
                // here in an order that differs from where @licit-free retail columns place them.
                // Matching is by placeholder name, so keep each name in this array identical to
                // its use in the VALUES list.
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@title", SqlDbType.VarChar,50,title),
                        DbHelper.MakeInParam("@lot", SqlDbType.VarChar,50,lot),
						DbHelper.MakeInParam("@address", SqlDbType.VarChar,500,address),
						DbHelper.MakeInParam("@unit", SqlDbType.VarChar,500,unit),
						DbHelper.MakeInParam("@roomno", SqlDbType.VarChar,500,roomno),
						DbHelper.MakeInParam("@decor", SqlDbType.VarChar,50,decor),
						DbHelper.MakeInParam("@contact", SqlDbType.VarChar,500,contact),
						DbHelper.MakeInParam("@property", SqlDbType.VarChar,500,property),
						DbHelper.MakeInParam("@prono", SqlDbType.VarChar,500,prono),
						DbHelper.MakeInParam("@propertype", SqlDbType.VarChar,50,propertype),
						DbHelper.MakeInParam("@tel", SqlDbType.VarChar,500,tel),
						DbHelper.MakeInParam("@pricetype", SqlDbType.VarChar,50,pricetype),
						DbHelper.MakeInParam("@wpricetype", SqlDbType.VarChar,50,wpricetype),
						DbHelper.MakeInParam("@tranfees", SqlDbType.VarChar,50,tranfees),
						DbHelper.MakeInParam("@perip", SqlDbType.VarChar,50,perip),
						DbHelper.MakeInParam("@infra", SqlDbType.VarChar,50,infra),
						DbHelper.MakeInParam("@proadm", SqlDbType.VarChar,50,proadm),
						DbHelper.MakeInParam("@proice", SqlDbType.VarChar,50,proice),
						DbHelper.MakeInParam("@proicetype", SqlDbType.VarChar,50,proicetype),
						DbHelper.MakeInParam("@commer", SqlDbType.VarChar,50,commer),
						DbHelper.MakeInParam("@status", SqlDbType.VarChar,50,status),
						DbHelper.MakeInParam("@mortgage", SqlDbType.VarChar,50,mortgage),
						DbHelper.MakeInParam("@toward", SqlDbType.VarChar,50,toward),
						DbHelper.MakeInParam("@business", SqlDbType.VarChar,50,business),
						DbHelper.MakeInParam("@addate", SqlDbType.Int,4,addate),
						DbHelper.MakeInParam("@rentmoney", SqlDbType.Decimal,9,rentmoney),
						DbHelper.MakeInParam("@rentype", SqlDbType.VarChar,50,rentype),
						DbHelper.MakeInParam("@seehou", SqlDbType.VarChar,50,seehou),
						DbHelper.MakeInParam("@keyloca", SqlDbType.VarChar,50,keyloca),
						DbHelper.MakeInParam("@thisno", SqlDbType.VarChar,50,thisno),
						DbHelper.MakeInParam("@pinyin", SqlDbType.VarChar,200,pinyin),
						DbHelper.MakeInParam("@pinyinabb", SqlDbType.VarChar,50,pinyinabb),
						DbHelper.MakeInParam("@detail", SqlDbType.VarChar,1000,detail),
						DbHelper.MakeInParam("@wdetail", SqlDbType.VarChar,1000,wdetail),
						DbHelper.MakeInParam("@bay", SqlDbType.Decimal,9,bay),
						DbHelper.MakeInParam("@intodeep", SqlDbType.Decimal,9,intodeep),
						DbHelper.MakeInParam("@area", SqlDbType.Decimal,9,area),
						DbHelper.MakeInParam("@price", SqlDbType.Decimal,9,price),
						DbHelper.MakeInParam("@wprice", SqlDbType.Decimal,9,wprice),
						DbHelper.MakeInParam("@commiss", SqlDbType.Int,4,commiss),
						DbHelper.MakeInParam("@userid", SqlDbType.Int,4,userid),
						DbHelper.MakeInParam("@payme", SqlDbType.Int,4,payme),
						DbHelper.MakeInParam("@types", SqlDbType.Int,4,types),
						DbHelper.MakeInParam("@floor", SqlDbType.Int,4,floor),
						DbHelper.MakeInParam("@allfloor", SqlDbType.Int,4,allfloor),
						DbHelper.MakeInParam("@recs", SqlDbType.Int,4,recs),
						DbHelper.MakeInParam("@buid", SqlDbType.Int,4,buid),
						DbHelper.MakeInParam("@esid", SqlDbType.Int,4,esid),
						DbHelper.MakeInParam("@scid", SqlDbType.Int,4,scid),
						DbHelper.MakeInParam("@fiid", SqlDbType.Int,4,fiid),
						DbHelper.MakeInParam("@stores", SqlDbType.Int,4,stores),
                        DbHelper.MakeInParam("@nearby", SqlDbType.Int,4,nearby),
                        DbHelper.MakeInParam("@unitprice", SqlDbType.Int,4,unitprice),
                        DbHelper.MakeInParam("@city", SqlDbType.Int,4,Strtext.fitoci(fiid)),
                        DbHelper.MakeInParam("@sztime", SqlDbType.Int,4,sztime)
                    };
                // Columns and placeholders line up one-to-one by position: [retail_type] takes
                // @types and [retail_rec] takes @recs, and the lists end with sztime then city.
                // @city again comes from Strtext.fitoci(fiid) rather than from an argument, so a
                // retail row's city always follows its fiid. Adding a column means adding it at
                // the same position in both lists plus a MakeInParam entry with the matching name.
                string sql="Insert Into ["+Utils.prefix+"retail]"
					+" ([retail_title],[retail_lot],[retail_address],[retail_unit],[retail_roomno],[retail_decor],"
					+" [retail_contact],[retail_property],[retail_prono],[retail_propertype],[retail_tel],"
					+" [retail_pricetype],[retail_wpricetype],[retail_tranfees],[retail_perip],[retail_infra],[retail_proadm],"
					+" [retail_proice],[retail_proicetype],[retail_commer],[retail_status],[retail_mortgage],"
					+" [retail_toward],[retail_business],[retail_addate],[retail_rentmoney],[retail_rentype],"
					+" [retail_seehou],[retail_keyloca],[retail_thisno],[retail_pinyin],[retail_pinyinabb],"
					+" [retail_detail],[retail_wdetail],[retail_bay],[retail_intodeep],"
					+" [retail_area],[retail_price],[retail_wprice],[retail_commiss],[retail_userid],[retail_payme],"
					+" [retail_type],[retail_floor],[retail_allfloor],[retail_rec],[retail_buid],[retail_esid],"
                    +" [retail_scid],[retail_fiid],[retail_stores],[retail_nearby],[retail_unitprice],[retail_sztime],[retail_city])"
					+" values(@title,@lot,@address,@unit,@roomno,@decor,@contact,@property,@prono,@propertype,@tel,"
					+" @pricetype,@wpricetype,@tranfees,@perip,@infra,@proadm,@proice,@proicetype,@commer,@status,"
					+" @mortgage,@toward,@business,@addate,@rentmoney,@rentype,@seehou,@keyloca,@thisno,@pinyin,@pinyinabb,"
					+" @detail,@wdetail,@bay,@intodeep,@area,@price,@wprice,@commiss,@userid,@payme,@types,"
					+" @floor,@allfloor,@recs,@buid,@esid,@scid,@fiid,@stores,@nearby,@unitprice,@sztime,@city)";
				// Same order as in Inserthouse: the insert yields the DataTable, the XML step and
				// history both read it, and history is tagged with the current Utils.Module.
				DataTable myid=DbHelper.ExecuteInsert(sql,"retail",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"retail"));
				Inserthistory("",0,Utils.Module,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加人员
        /// </summary>
        public static bool Insertadm(string username,string password,string myname,string tel,string trumpet,int position,string email,string detail,int state,int task,int permis,int stores,int filmer,int city, int post, int isdis)
		{
            // Adds a staff account to the admins table. Unlike most methods here, the creator id
            // is not an argument: @userid is filled from Utils.myid, the same value the history
            // row records, so Utils.myid must hold the current user before the call. position,
            // post, isdis, task, permis, stores, filmer and city are stored as passed, with no
            // range or existence check here.
            try
            {                
                // Strings use VarChar widths of 50 to 500, with password and email given 100. The
                // array declares state, position, post and isdis together, while the column list
                // puts [myadm_position] sixth and [myadm_post],[myadm_isdis] last; the placeholder
                // names keep them matched.
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@username", SqlDbType.VarChar,50,username),
						DbHelper.MakeInParam("@password", SqlDbType.VarChar,100,password),
						DbHelper.MakeInParam("@myname", SqlDbType.VarChar,50,myname),
						DbHelper.MakeInParam("@tel", SqlDbType.VarChar,50,tel),
						DbHelper.MakeInParam("@trumpet", SqlDbType.VarChar,50,trumpet),
						DbHelper.MakeInParam("@email", SqlDbType.VarChar,100,email),
						DbHelper.MakeInParam("@detail", SqlDbType.VarChar,500,detail),
						DbHelper.MakeInParam("@state", SqlDbType.Int,4,state),
						DbHelper.MakeInParam("@position", SqlDbType.Int,4,position),
						DbHelper.MakeInParam("@post", SqlDbType.Int,4,post),
						DbHelper.MakeInParam("@isdis", SqlDbType.Int,4,isdis),
						DbHelper.MakeInParam("@task", SqlDbType.Int,4,task),
						DbHelper.MakeInParam("@permis", SqlDbType.Int,4,permis),
						DbHelper.MakeInParam("@stores", SqlDbType.Int,4,stores),
						DbHelper.MakeInParam("@filmer", SqlDbType.Int,4,filmer),
						DbHelper.MakeInParam("@userid", SqlDbType.Int,4,Utils.myid),
						DbHelper.MakeInParam("@city", SqlDbType.Int,4,city)};
                // The column list and the VALUES list both end with city, userid, post, isdis in
                // that order, so each column still receives the value meant for it even though the
                // parameter array ends with userid and then city.
                string sql="Insert Into ["+Utils.prefix+"admins]"
					+" ([myadm_username],[myadm_password],[myadm_myname],[myadm_tel],[myadm_trumpet],[myadm_position],"
					+" [myadm_email],[myadm_detail],[myadm_state],[myadm_task],[myadm_permis],[myadm_stores],"
                    +" [myadm_filmer],[myadm_city],[myadm_userid],[myadm_post],[myadm_isdis])"
					+" values(@username,@password,@myname,@tel,@trumpet,@position,@email,@detail,"
                    +" @state,@task,@permis,@stores,@filmer,@city,@userid,@post,@isdis)";
				// The account row is inserted, recorded as XML under the admins suffix and logged
				// to history under Utils.Module; any exception along the way yields false.
				DataTable myid=DbHelper.ExecuteInsert(sql,"admins",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"admins"));
				Inserthistory("",0,Utils.Module,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加评论
        /// </summary>
        public static bool Insertcommen(string what,string notes,int house,int userid,int types)
		{
            // Stores a comment against a house id for a given user and type. notes may be up to
            // 3000 characters as declared here, the widest field in this method, while what is
            // capped at 50.
            try
            {                
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@what", SqlDbType.VarChar,50,what),
						DbHelper.MakeInParam("@notes",SqlDbType.VarChar,3000,notes),
						DbHelper.MakeInParam("@house",SqlDbType.Int,4,house),
						DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
						DbHelper.MakeInParam("@types",SqlDbType.Int,4,types)};

                // The placeholders are listed in a different order from the array: @notes first
                // and @what last, matching [commen_notes] first and [commen_what] last. The user
                // id lands in the column spelled [commen_useid].
                string sql="Insert Into ["+Utils.prefix+"commen]"
					+" ([commen_notes],[commen_house],[commen_useid],[commen_type],[commen_what])"
					+" values(@notes,@house,@userid,@types,@what)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"commen",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"commen"));
				// History is tagged with the fixed module number 39 rather than Utils.Module, so
				// the entry's module does not depend on the current value of that static.
				Inserthistory("",0,39,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加客户
        /// </summary>
        public static bool Insertcustom(string names, string thisno, string address, string contact, string gender, string age, string workplace, string duty, string corner, string revenue, string family, string objective, string urgency, string payment, string notes, string caddres, string isestate, string isdecor, string protype, string surrou, string source, int area, int aread, int floor, int floord, int unit, int unitd, int price, int state, int retypes, int houtype, int userid, int stores, int film,int city)
		{
            // Adds a client record. Most descriptive fields, age and revenue among them, are taken
            // as strings of up to 50 characters, and notes alone gets 1000. area, floor, unit and
            // price, together with aread, floord and unitd, are plain ints stored as given;
            // nothing here compares a value with its paired value.
            try
            {                
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@names", SqlDbType.VarChar,50,names),
						DbHelper.MakeInParam("@thisno", SqlDbType.VarChar,50,thisno),
						DbHelper.MakeInParam("@address", SqlDbType.VarChar,50,address),
						DbHelper.MakeInParam("@contact", SqlDbType.VarChar,50,contact),
						DbHelper.MakeInParam("@gender", SqlDbType.VarChar,50,gender),
						DbHelper.MakeInParam("@age", SqlDbType.VarChar,50,age),
						DbHelper.MakeInParam("@workplace", SqlDbType.VarChar,50,workplace),
						DbHelper.MakeInParam("@duty", SqlDbType.VarChar,50,duty),
						DbHelper.MakeInParam("@corner", SqlDbType.VarChar,50,corner),
						DbHelper.MakeInParam("@revenue", SqlDbType.VarChar,50,revenue),
						DbHelper.MakeInParam("@family", SqlDbType.VarChar,50,family),
						DbHelper.MakeInParam("@objective", SqlDbType.VarChar,50,objective),
						DbHelper.MakeInParam("@urgency", SqlDbType.VarChar,50,urgency),
						DbHelper.MakeInParam("@payment", SqlDbType.VarChar,50,payment),
						DbHelper.MakeInParam("@notes", SqlDbType.VarChar,1000,notes),
						DbHelper.MakeInParam("@caddres", SqlDbType.VarChar,50,caddres),
						DbHelper.MakeInParam("@isestate", SqlDbType.VarChar,50,isestate),
						DbHelper.MakeInParam("@isdecor", SqlDbType.VarChar,50,isdecor),
						DbHelper.MakeInParam("@protype", SqlDbType.VarChar,50,protype),
						DbHelper.MakeInParam("@surrou", SqlDbType.VarChar,50,surrou),
						DbHelper.MakeInParam("@source", SqlDbType.VarChar,50,source),
						DbHelper.MakeInParam("@area", SqlDbType.Int,4,area),
						DbHelper.MakeInParam("@aread", SqlDbType.Int,4,aread),
						DbHelper.MakeInParam("@floor", SqlDbType.Int,4,floor),
						DbHelper.MakeInParam("@floord", SqlDbType.Int,4,floord),
						DbHelper.MakeInParam("@unit", SqlDbType.Int,4,unit),
						DbHelper.MakeInParam("@unitd", SqlDbType.Int,4,unitd),
						DbHelper.MakeInParam("@price", SqlDbType.Int,4,price),
						DbHelper.MakeInParam("@state", SqlDbType.Int,4,state),
						DbHelper.MakeInParam("@retypes", SqlDbType.Int,4,retypes),
						DbHelper.MakeInParam("@houtype", SqlDbType.Int,4,houtype),
						DbHelper.MakeInParam("@userid", SqlDbType.Int,4,userid),
						DbHelper.MakeInParam("@stores", SqlDbType.Int,4,stores),
						DbHelper.MakeInParam("@film", SqlDbType.Int,4,film),
                        DbHelper.MakeInParam("@city", SqlDbType.Int,4,city)};
                // The column list starts with [custom_name], fed by @names, and otherwise mirrors
                // the placeholder order one-to-one, ending with stores, film and city. Unlike the
                // house and retail inserts, the city here comes straight from the caller's
                // argument.
                string sql="Insert Into ["+Utils.prefix+"custom]"
					+" ([custom_name],[custom_thisno],[custom_address],[custom_contact],[custom_gender],[custom_age],"
					+" [custom_workplace],[custom_duty],[custom_corner],[custom_revenue],[custom_family],"
					+" [custom_objective],[custom_urgency],[custom_payment],[custom_notes],[custom_caddres],"
					+" [custom_isestate],[custom_isdecor],[custom_protype],[custom_surrou],[custom_source],"
					+" [custom_area],[custom_aread],[custom_floor],[custom_floord],[custom_unit],[custom_unitd],[custom_price],"
					+" [custom_state],[custom_retypes],[custom_houtype],[custom_userid],"
					+" [custom_stores],[custom_film],[custom_city])"
					+" values(@names,@thisno,@address,@contact,@gender,@age,@workplace,@duty,"
					+" @corner,@revenue,@family,@objective,@urgency,@payment,@notes,@caddres,@isestate,@isdecor,"
					+" @protype,@surrou,@source,@area,@aread,@floor,@floord,@unit,@unitd,@price,"
                    +" @state,@retypes,@houtype,@userid,@stores,@film,@city)";
				// Inserted row, then XML under the custom suffix, then history with Utils.Module;
				// an exception at any of these points returns false.
				DataTable myid=DbHelper.ExecuteInsert(sql,"custom",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"custom"));
				Inserthistory("",0,Utils.Module,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加门店
        /// </summary>
        public static bool Insertstores(string names,string address,string tel,string detail,int filmer,int city)
        {
            // Adds a store row. detail may hold up to 2000 characters, while name, address and tel
            // are capped at 50 in their parameter declarations; filmer and city are stored as
            // given ids.
            try
            {                
            DbParameter[] parms = new DbParameter[]
					{
						DbHelper.MakeInParam("@names",SqlDbType.VarChar,50,names),
						DbHelper.MakeInParam("@tel",SqlDbType.VarChar,50,tel),
						DbHelper.MakeInParam("@address",SqlDbType.VarChar,50,address),
						DbHelper.MakeInParam("@detail",SqlDbType.VarChar,2000,detail),
                        DbHelper.MakeInParam("@filmer",SqlDbType.Int,4,filmer),
                        DbHelper.MakeInParam("@city",SqlDbType.Int,4,city)};
                // The array lists @tel before @address, but the VALUES list orders them address
                // then tel to match [stores_address],[stores_tel]. The position in VALUES decides
                // which column a value lands in.
                string sql="Insert Into ["+Utils.prefix+"stores]"
					+" ([stores_name],[stores_address],[stores_tel],[stores_detail],"
                    +" [stores_filmer],[stores_city])"
					+" values(@names,@address,@tel,@detail,@filmer,@city)";

				DataTable myid=DbHelper.ExecuteInsert(sql,"stores",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"stores"));
				// History is recorded under Utils.Module with Utils.myid as the user; no store
				// argument feeds the history row.
				Inserthistory("",0,Utils.Module,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}
        

        /// <summary>
        /// 添加人才需求
        /// </summary>
        public static bool Insertalent(string names, string treat, string gender, string educat, string request, string numbe)
		{
            // Adds a staffing requirement. All six values are strings, numbe included, so no
            // numeric check happens here; request alone may run to 500 characters.
            try
            {                
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@names", SqlDbType.VarChar,50,names),
						DbHelper.MakeInParam("@treat", SqlDbType.VarChar,50,treat),
						DbHelper.MakeInParam("@gender", SqlDbType.VarChar,50,gender),
						DbHelper.MakeInParam("@educat", SqlDbType.VarChar,50,educat),
						DbHelper.MakeInParam("@request", SqlDbType.VarChar,500,request),
						DbHelper.MakeInParam("@numbe", SqlDbType.VarChar,50,numbe)};
                // The argument numbe is bound to @numbe and stored in [talent_number], and names
                // goes into [talent_name].
                string sql="Insert Into ["+Utils.prefix+"talent]"
					+" ([talent_name],[talent_treat],[talent_gender],[talent_educat],[talent_request],[talent_number])"
					+" values(@names,@treat,@gender,@educat,@request,@numbe)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"talent",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"talent"));
				// History is written with the fixed module number 23 instead of Utils.Module.
				Inserthistory("",0,23,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加成交
        /// </summary>
        public static bool Inserturnov(string thisno, int staff, int film, int stores,
            int usera, string userahelp, decimal useraratio,
            int userb, string userbhelp, decimal userbratio,
            int userc, string userchelp, decimal usercratio,
            int userd, string userdhelp, decimal userdratio,
            int usere, string userehelp, decimal usereratio, 
            int pressuser, string types, string trading, string update, 
            int status, int type, string way, string price, string allprice, 
            int house, string haddress, string harea, string hprono,
            string ownname, string ownagent, string ownidno, string ownagentidno, string ownadd, string owntel, string ownagentel, 
            decimal ownshouldint, decimal owninterm, decimal ownarrears,
            int custom, string cusname, string cusagent, string cusidno, string cusagentidno, string cusbirth, string custel, string cusagentel, 
            decimal cusshouldint, decimal cusinterm, decimal cusarrears, int city, string houseno, string customno)
		{
            // Records a completed deal with up to five staff entries, usera to usere. Each entry
            // has an int id, a help string and a Decimal ratio. The deal also carries owner and
            // customer details and their shouldint, interm and arrears amounts as Decimal. Ratios
            // and amounts are stored as passed, with no check on their sum or sign.
            try
            {                
            // The only parse step is DateTime.Parse(update), which runs while the array is built.
            // A null or unreadable date string throws before any database call, the catch returns
            // false, and no row is written. Parsing follows the current thread culture, so the
            // same text can read differently on differently configured machines. Note also that
            // price and allprice travel as VarChar(50) strings, unlike the owner and customer
            // amounts.
            DbParameter[] parms = new DbParameter[] 
				{
						DbHelper.MakeInParam("@thisno", SqlDbType.VarChar,50,thisno),
						DbHelper.MakeInParam("@userahelp", SqlDbType.VarChar,50,userahelp),
						DbHelper.MakeInParam("@userbhelp", SqlDbType.VarChar,50,userbhelp),
						DbHelper.MakeInParam("@userchelp", SqlDbType.VarChar,50,userchelp),
						DbHelper.MakeInParam("@userdhelp", SqlDbType.VarChar,50,userdhelp),
						DbHelper.MakeInParam("@userehelp", SqlDbType.VarChar,50,userehelp),
						DbHelper.MakeInParam("@types", SqlDbType.VarChar,50,types),
						DbHelper.MakeInParam("@trading", SqlDbType.VarChar,50,trading),
						DbHelper.MakeInParam("@way", SqlDbType.VarChar,50,way),
						DbHelper.MakeInParam("@price", SqlDbType.VarChar,50,price),
						DbHelper.MakeInParam("@allprice", SqlDbType.VarChar,50,allprice),
						DbHelper.MakeInParam("@haddress", SqlDbType.VarChar,50,haddress),
						DbHelper.MakeInParam("@harea", SqlDbType.VarChar,50,harea),
						DbHelper.MakeInParam("@hprono", SqlDbType.VarChar,50,hprono),
						DbHelper.MakeInParam("@ownname", SqlDbType.VarChar,50,ownname),
						DbHelper.MakeInParam("@ownagent", SqlDbType.VarChar,50,ownagent),
						DbHelper.MakeInParam("@ownidno", SqlDbType.VarChar,50,ownidno),
						DbHelper.MakeInParam("@ownagentidno", SqlDbType.VarChar,50,ownagentidno),
						DbHelper.MakeInParam("@ownadd", SqlDbType.VarChar,50,ownadd),
						DbHelper.MakeInParam("@owntel", SqlDbType.VarChar,50,owntel),
						DbHelper.MakeInParam("@ownagentel", SqlDbType.VarChar,50,ownagentel),
						DbHelper.MakeInParam("@ownshouldint", SqlDbType.Decimal,9,ownshouldint),
						DbHelper.MakeInParam("@owninterm", SqlDbType.Decimal,9,owninterm),
						DbHelper.MakeInParam("@ownarrears", SqlDbType.Decimal,9,ownarrears),
						DbHelper.MakeInParam("@cusname", SqlDbType.VarChar,50,cusname),
						DbHelper.MakeInParam("@cusagent", SqlDbType.VarChar,50,cusagent),
						DbHelper.MakeInParam("@cusidno", SqlDbType.VarChar,50,cusidno),
						DbHelper.MakeInParam("@cusagentidno", SqlDbType.VarChar,50,cusagentidno),
						DbHelper.MakeInParam("@cusbirth", SqlDbType.VarChar,50,cusbirth),
						DbHelper.MakeInParam("@custel", SqlDbType.VarChar,50,custel),
						DbHelper.MakeInParam("@cusagentel", SqlDbType.VarChar,50,cusagentel),
						DbHelper.MakeInParam("@cusshouldint", SqlDbType.Decimal,9,cusshouldint),
						DbHelper.MakeInParam("@cusinterm", SqlDbType.Decimal,9,cusinterm),
						DbHelper.MakeInParam("@cusarrears", SqlDbType.Decimal,9,cusarrears),
						DbHelper.MakeInParam("@update", SqlDbType.DateTime,8,DateTime.Parse(update)),
						DbHelper.MakeInParam("@useraratio", SqlDbType.Decimal,9,useraratio),
                        DbHelper.MakeInParam("@userbratio", SqlDbType.Decimal,9,userbratio),
                        DbHelper.MakeInParam("@usercratio", SqlDbType.Decimal,9,usercratio),
                        DbHelper.MakeInParam("@userdratio", SqlDbType.Decimal,9,userdratio),
                        DbHelper.MakeInParam("@usereratio", SqlDbType.Decimal,9,usereratio),
                        DbHelper.MakeInParam("@staff", SqlDbType.Int,4,staff),
						DbHelper.MakeInParam("@film", SqlDbType.Int,4,film),
						DbHelper.MakeInParam("@stores", SqlDbType.Int,4,stores),
						DbHelper.MakeInParam("@usera", SqlDbType.Int,4,usera),
						DbHelper.MakeInParam("@userb", SqlDbType.Int,4,userb),
						DbHelper.MakeInParam("@userc", SqlDbType.Int,4,userc),
						DbHelper.MakeInParam("@userd", SqlDbType.Int,4,userd),
						DbHelper.MakeInParam("@usere", SqlDbType.Int,4,usere),
						DbHelper.MakeInParam("@pressuser", SqlDbType.Int,4,pressuser),
						DbHelper.MakeInParam("@status", SqlDbType.Int,4,status),
						DbHelper.MakeInParam("@type", SqlDbType.Int,4,type),
						DbHelper.MakeInParam("@house", SqlDbType.Int,4,house),
						DbHelper.MakeInParam("@custom", SqlDbType.Int,4,custom),
						DbHelper.MakeInParam("@houseno", SqlDbType.VarChar,50,houseno),
						DbHelper.MakeInParam("@customno", SqlDbType.VarChar,50,customno),
                        DbHelper.MakeInParam("@city", SqlDbType.Int,4,city)};
                // Two similarly named values go to different columns: the string @types fills
                // [turnov_types] while the int @type fills [turnov_houtype]. @hprono is placed
                // near the end of both lists, after the customer amounts, and the column names and
                // placeholders must keep identical positions whenever either list is edited.
                string sql="Insert Into ["+Utils.prefix+"turnov]"
					+" ([turnov_thisno],[turnov_staff],[turnov_film],[turnov_stores],"
					+" [turnov_usera],[turnov_userahelp],[turnov_useraratio],"
					+" [turnov_userb],[turnov_userbhelp],[turnov_userbratio],"
					+" [turnov_userc],[turnov_userchelp],[turnov_usercratio],"
					+" [turnov_userd],[turnov_userdhelp],[turnov_userdratio],"
					+" [turnov_usere],[turnov_userehelp],[turnov_usereratio],"
					+" [turnov_pressuser],[turnov_types],[turnov_trading],"
					+" [turnov_update],[turnov_status],[turnov_houtype],"
                    +" [turnov_way],[turnov_price],[turnov_allprice],[turnov_house],"
                    +" [turnov_haddress],[turnov_harea],[turnov_ownname],"
					+" [turnov_ownagent],[turnov_ownidno],[turnov_ownagentidno],"
					+" [turnov_ownadd],[turnov_owntel],"
					+" [turnov_ownagentel],[turnov_ownshouldint],[turnov_owninterm],"
					+" [turnov_ownarrears],[turnov_custom],"
					+" [turnov_cusname],[turnov_cusagent],[turnov_cusidno],"
					+" [turnov_cusagentidno],[turnov_cusbirth],[turnov_custel],"
					+" [turnov_cusagentel],[turnov_cusshouldint],[turnov_cusinterm],"
					+" [turnov_cusarrears],[turnov_hprono],[turnov_houseno],[turnov_customno],[turnov_city])"
					+" values(@thisno,@staff,@film,@stores,"
					+" @usera,@userahelp,@useraratio,"
					+" @userb,@userbhelp,@userbratio,"
					+" @userc,@userchelp,@usercratio,"
					+" @userd,@userdhelp,@userdratio,"
					+" @usere,@userehelp,@usereratio,"
					+" @pressuser,@types,@trading,@update,"
					+" @status,@type,@way,@price,@allprice,@house,@haddress,@harea,"
					+" @ownname,@ownagent,@ownidno,@ownagentidno,@ownadd,@owntel,"
					+" @ownagentel,@ownshouldint,@owninterm,@ownarrears,@custom,"
					+" @cusname,@cusagent,@cusidno,@cusagentidno,@cusbirth,@custel,"
					+" @cusagentel,@cusshouldint,@cusinterm,@cusarrears,"
                    +" @hprono,@houseno,@customno,@city)";
				// As elsewhere, the DataTable from the insert feeds both the XML step and the
				// history row, the latter under Utils.Module.
				DataTable myid=DbHelper.ExecuteInsert(sql,"turnov",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"turnov"));
				Inserthistory("",0,Utils.Module,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加文件
        /// </summary>
        public static bool Insertupfile(string title,string explain,string dataname,decimal filesize,int imgh,int addid,int artid,int module)
		{
            // Registers an uploaded-file record: title, explanation, stored data name, a Decimal
            // filesize and an int imgh. It also stores the ids addid and artid and the module
            // number supplied by the caller.
            try
            {                
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@title",SqlDbType.VarChar,50,title),
						DbHelper.MakeInParam("@explain",SqlDbType.VarChar,100,explain),
						DbHelper.MakeInParam("@dataname",SqlDbType.VarChar,50,dataname),
						DbHelper.MakeInParam("@filesize",SqlDbType.Decimal,9,filesize),
						DbHelper.MakeInParam("@imgh",SqlDbType.Int,4,imgh),
						DbHelper.MakeInParam("@addid",SqlDbType.Int,4,addid),
						DbHelper.MakeInParam("@artid", SqlDbType.Int,4,artid),
						DbHelper.MakeInParam("@module",SqlDbType.Int,4,module)};
                // [upfile_Module] receives the caller's module argument, which is separate from
                // the module recorded in history below.
                string sql="Insert Into ["+Utils.prefix+"upfile]"
					+" ([upfile_title],[upfile_explain],[upfile_dataname],[upfile_filesize],"
					+" [upfile_imgh],[upfile_addid],[upfile_artid],[upfile_Module])"
					+" values(@title,@explain,@dataname,@filesize,@imgh,@addid,@artid,@module)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"upfile",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"upfile"));
				// History is logged with module 0 rather than the module argument or Utils.Module,
				// so every file row is tagged 0 in history whichever record it belongs to.
				Inserthistory("",0,0,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加跟进
        /// </summary>
        public static bool Insertfollow(string types, string view, string remindtime, int userid,int viewid)
		{
            // Adds a follow-up note of up to 3000 characters with a type string, a reminder time
            // and the ids userid and viewid.
            try
            {                
                // remindtime is parsed with DateTime.Parse during array construction, using the
                // current culture. An empty, null or unreadable string throws there, the catch
                // returns false, and nothing reaches the database.
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@types", SqlDbType.VarChar,50,types),
						DbHelper.MakeInParam("@view", SqlDbType.VarChar,3000,view),
						DbHelper.MakeInParam("@remindtime", SqlDbType.DateTime,8,DateTime.Parse(remindtime)),
						DbHelper.MakeInParam("@userid", SqlDbType.Int,4,userid),
                        DbHelper.MakeInParam("@viewid", SqlDbType.Int,4,viewid)};
                string sql="Insert Into ["+Utils.prefix+"follow]"
					+" ([follow_type],[follow_view],[follow_remindtime],[follow_userid],[follow_viewid])"
					+" values(@types,@view,@remindtime,@userid,@viewid)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"follow",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"follow"));
				// History uses the fixed module number 40.
				Inserthistory("",0,40,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加游客
        /// </summary>
        public static bool Insertguests(string username,string useremail,string usertel,string types,string title,string view)
		{
            // Stores a visitor's message. Every value is a string: view may hold up to 2000
            // characters and the rest up to 50. The columns use the singular prefix guest_ while
            // the table suffix passed to ExecuteInsert and the XML step is guests.
            try
            {                
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@username", SqlDbType.VarChar,50,username),
						DbHelper.MakeInParam("@useremail", SqlDbType.VarChar,50,useremail),
						DbHelper.MakeInParam("@usertel", SqlDbType.VarChar,50,usertel),
						DbHelper.MakeInParam("@types", SqlDbType.VarChar,50,types),
						DbHelper.MakeInParam("@title", SqlDbType.VarChar,50,title),
						DbHelper.MakeInParam("@view", SqlDbType.VarChar,2000,view)};
                string sql="Insert Into ["+Utils.prefix+"guests]"
					+" ([guest_username],[guest_useremail],[guest_usertel],[guest_type],[guest_title],[guest_view])"
					+" values(@username,@useremail,@usertel,@types,@title,@view)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"guests",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"guests"));
				// History is logged under module 25 with Utils.myid as the user, although the
				// visitor's own details are only in the row itself.
				Inserthistory("",0,25,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加文章
        /// </summary>
        public static bool Insertnewart(string title, string Keyword, string Descript, string view, int userid, int types)
		{
            // Adds an article. The body goes in as NText with a declared size of 16000, the only
            // NText field outside Insertchatre; title, Keyword and Descript are VarChar of 50, 100
            // and 200.
            try
            {                
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@title", SqlDbType.VarChar,50,title),
						DbHelper.MakeInParam("@Keyword", SqlDbType.VarChar,100,Keyword),
						DbHelper.MakeInParam("@Descript", SqlDbType.VarChar,200,Descript),
						DbHelper.MakeInParam("@view", SqlDbType.NText,16000,view),
						DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
						DbHelper.MakeInParam("@types",SqlDbType.Int,4,types)};
                // The table suffix is newart but the columns carry the news_ prefix, and @types
                // fills [news_type].
                string sql="Insert Into ["+Utils.prefix+"newart]"
					+" ([news_title],[news_Keyword],[news_Descript],[news_view],[news_userid],[news_type])"
					+" values(@title,@Keyword,@Descript,@view,@userid,@types)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"newart",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"newart"));
				// History uses the fixed module 12.
				Inserthistory("",0,12,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加连结
        /// </summary>
        public static bool Insertlinker(string title, string address, string image, int type)
		{
            // Adds a link entry with a title, an address and an image path, each declared at 50
            // characters, plus an int type stored as given.
            try
            {                
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@title", SqlDbType.VarChar,50,title),
						DbHelper.MakeInParam("@address", SqlDbType.VarChar,50,address),
						DbHelper.MakeInParam("@image", SqlDbType.VarChar,50,image),
						DbHelper.MakeInParam("@type", SqlDbType.Int,4,type)};
                string sql="Insert Into ["+Utils.prefix+"linker]"
					+" ([link_title],[link_address],[link_image],[link_type])"
					+" values(@title,@address,@image,@type)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"linker",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"linker"));
				// Logged in history under the fixed module 24.
				Inserthistory("",0,24,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加城市
        /// </summary>
        public static bool Insertcityes(string names, string provinces, int list, int lng, int lat)
		{
            // Adds a city with its province text, a list value and the lng and lat values. All
            // three are ints, so any fractional part of a coordinate is already gone by the time
            // this method receives it.
            try
            {                
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@names", SqlDbType.VarChar,50,names),
						DbHelper.MakeInParam("@provinces", SqlDbType.VarChar,50,provinces),
						DbHelper.MakeInParam("@list", SqlDbType.Int,4,list),
						DbHelper.MakeInParam("@lng", SqlDbType.Int,4,lng),
						DbHelper.MakeInParam("@lat", SqlDbType.Int,4,lat)
                    };
                string sql="Insert Into ["+Utils.prefix+"cityes]"
					+" ([city_name],[city_provinces],[city_list],[city_lng],[city_lat])"
					+" values(@names,@provinces,@list,@lng,@lat)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"cityes",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"cityes"));
				// Logged under Utils.Module, the same as most administrative inserts here.
				Inserthistory("",0,Utils.Module,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加部门
        /// </summary>
        public static bool Insertorgani(string position,string duties,int level)
		{
            // Adds a department row with a position name, a duties text of up to 1000 characters
            // and an int level; no uniqueness check on the name is made here.
            try
            {                
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@position", SqlDbType.VarChar,50,position),
						DbHelper.MakeInParam("@duties", SqlDbType.VarChar,1000,duties),
						DbHelper.MakeInParam("@level", SqlDbType.Int,4,level)};
                string sql="Insert Into ["+Utils.prefix+"organi]"
					+" ([organi_position],[organi_duties],[organi_level])"
					+" values(@position,@duties,@level)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"organi",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"organi"));
				Inserthistory("",0,Utils.Module,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加岗位
        /// </summary>
        public static bool Insertpositi(string names,string duties,int organi,int level)
		{
            // Adds a post with a name, duties text and level, linked to a department through the
            // int organi stored in [position_organi]. No check is made here that this organi id
            // exists.
            try
            {                
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@names", SqlDbType.VarChar,50,names),
						DbHelper.MakeInParam("@duties", SqlDbType.VarChar,1000,duties),
						DbHelper.MakeInParam("@organi", SqlDbType.Int,4,organi),
						DbHelper.MakeInParam("@level", SqlDbType.Int,4,level)};
                string sql="Insert Into ["+Utils.prefix+"positi]"
					+" ([position_name],[position_duties],[position_organi],[position_level])"
					+" values(@names,@duties,@organi,@level)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"positi",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"positi"));
				Inserthistory("",0,Utils.Module,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加公告
        /// </summary>
        public static bool Insertannoun(string title,string view,int userid,int types)
		{
            // Adds a notice with a 50-character title, a 500-character body, a type and the user
            // id supplied by the caller.
            try
            {                
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@title",SqlDbType.VarChar,50,title),
						DbHelper.MakeInParam("@view",SqlDbType.VarChar,500,view),
						DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
						DbHelper.MakeInParam("@types",SqlDbType.Int,4,types)};
                // The VALUES list puts @types before @userid to match [announ_type] then
                // [announ_user], the reverse of the array order. The user id ends up in a column
                // named announ_user.
                string sql="Insert Into ["+Utils.prefix+"announ]"
					+" ([announ_title],[announ_view],[announ_type],[announ_user])"
					+" values(@title,@view,@types,@userid)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"announ",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"announ"));
				Inserthistory("",0,Utils.Module,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加小区
        /// </summary>
        public static bool Insertestate(string names, string address, string devel, string pronat, string structu, string conarea, string landarea, string setsarea, string far, string density, string green, string sdate, int longi, int lati, string proadm, string proadmcom, string tel, string bus, string Parking, string surrou, string pyabb, string detail, int build, int unit, int holds, int bankass, int Taxguide, int secid, int stores, int filmer, int city, int being, int recs, int dis,int nearby)
        {
            // Adds an estate record with the full field set. Values such as conarea, landarea,
            // setsarea, far, density, green and sdate are strings of up to 50 characters, while
            // longi and lati are ints and build, unit, holds and the ids are ints stored as
            // passed.
            try
            {                
            // Two values are not arguments: @pingyin is computed by CHS2PinYin.Convert(names), so
            // it always follows the name passed in, and @userid is Utils.myid. pyabb, in contrast,
            // is taken as given and is not derived from the name here, so the two can disagree if
            // the caller passes a stale value.
            DbParameter[] parms = new DbParameter[]
					{
                        DbHelper.MakeInParam("@names", SqlDbType.VarChar,50,names),                        
						DbHelper.MakeInParam("@address", SqlDbType.VarChar,50,address),
						DbHelper.MakeInParam("@devel", SqlDbType.VarChar,50,devel),
						DbHelper.MakeInParam("@pronat", SqlDbType.VarChar,50,pronat),
						DbHelper.MakeInParam("@structu", SqlDbType.VarChar,50,structu),
						DbHelper.MakeInParam("@conarea", SqlDbType.VarChar,50,conarea),
						DbHelper.MakeInParam("@landarea", SqlDbType.VarChar,50,landarea),
						DbHelper.MakeInParam("@setsarea", SqlDbType.VarChar,50,setsarea),
						DbHelper.MakeInParam("@far", SqlDbType.VarChar,50,far),
						DbHelper.MakeInParam("@density", SqlDbType.VarChar,50,density),
						DbHelper.MakeInParam("@green", SqlDbType.VarChar,50,green),
						DbHelper.MakeInParam("@sdate", SqlDbType.VarChar,50,sdate),
						DbHelper.MakeInParam("@longi", SqlDbType.Int,4,longi),
						DbHelper.MakeInParam("@lati", SqlDbType.Int,4,lati),
						DbHelper.MakeInParam("@proadm", SqlDbType.VarChar,50,proadm),
						DbHelper.MakeInParam("@proadmcom", SqlDbType.VarChar,50,proadmcom),
						DbHelper.MakeInParam("@tel", SqlDbType.VarChar,50,tel),
						DbHelper.MakeInParam("@bus", SqlDbType.VarChar,50,bus),
						DbHelper.MakeInParam("@Parking", SqlDbType.VarChar,200,Parking),
						DbHelper.MakeInParam("@surrou", SqlDbType.VarChar,500,surrou),
						DbHelper.MakeInParam("@pyabb", SqlDbType.VarChar,50,pyabb),
						DbHelper.MakeInParam("@pingyin", SqlDbType.VarChar,100,CHS2PinYin.Convert(names)),
						DbHelper.MakeInParam("@detail", SqlDbType.VarChar,1000,detail),
						DbHelper.MakeInParam("@build", SqlDbType.Int,4,build),
						DbHelper.MakeInParam("@unit", SqlDbType.Int,4,unit),
						DbHelper.MakeInParam("@holds", SqlDbType.Int,4,holds),
						DbHelper.MakeInParam("@bankass", SqlDbType.Int,4,bankass),
						DbHelper.MakeInParam("@Taxguide", SqlDbType.Int,4,Taxguide),
						DbHelper.MakeInParam("@secid", SqlDbType.Int,4,secid),
						DbHelper.MakeInParam("@stores", SqlDbType.Int,4,stores),
						DbHelper.MakeInParam("@filmer", SqlDbType.Int,4,filmer),
						DbHelper.MakeInParam("@city", SqlDbType.Int,4,city),
						DbHelper.MakeInParam("@being", SqlDbType.Int,4,being),
						DbHelper.MakeInParam("@recs", SqlDbType.Int,4,recs),
						DbHelper.MakeInParam("@dis", SqlDbType.Int,4,dis),
						DbHelper.MakeInParam("@nearby", SqlDbType.Int,4,nearby),
                        DbHelper.MakeInParam("@userid", SqlDbType.Int,4,Utils.myid)};
                // Each column has a placeholder at the same position: [estate_rec] takes @recs,
                // [estate_pingyin] takes the computed @pingyin, and both lists end with nearby.
                // Parking and surrou are the wider text fields, at 200 and 500 characters.
                string sql="Insert Into ["+Utils.prefix+"estate]"
					+" ([estate_name],[estate_address],[estate_devel],[estate_pronat],[estate_structu],[estate_conarea],"
					+" [estate_landarea],[estate_setsarea],[estate_far],[estate_density],[estate_green],[estate_sdate],"
					+" [estate_longi],[estate_lati],[estate_proadm],[estate_proadmcom],[estate_tel],[estate_bus],"
					+" [estate_Parking],[estate_surrou],[estate_detail],[estate_build],[estate_unit],[estate_holds],"
					+" [estate_bankass],[estate_Taxguide],[estate_secid],[estate_stores],[estate_filmer],"
					+" [estate_city],[estate_being],[estate_rec],[estate_dis],[estate_userid],[estate_pyabb],"
					+" [estate_pingyin],[estate_nearby])"
					+" values(@names,@address,@devel,@pronat,@structu,@conarea,"
					+" @landarea,@setsarea,@far,@density,@green,@sdate,@longi,@lati,@proadm,@proadmcom,@tel,@bus,"
					+" @Parking,@surrou,@detail,@build,@unit,@holds,@bankass,@Taxguide,@secid,@stores,@filmer,"
					+" @city,@being,@recs,@dis,@userid,@pyabb,@pingyin,@nearby)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"estate",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"estate"));
				// Both Insertestate overloads log history under the fixed module 9.
				Inserthistory("",0,9,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加小区
        /// </summary>
        public static bool Insertestate(string names,string pronat,string sdate,string proadm,string surrou,string pyabb,int longi,int lati,int secid,int stores,int filmer, int city, int dis, int nearby)
        {
            // A shorter overload that writes 16 columns of the estate table. Columns it leaves
            // out, such as address, developer, areas, tel or build counts, are not named in this
            // statement, so the database supplies their values.
            try
            {
            // As in the longer overload, @pingyin is derived from names with CHS2PinYin.Convert
            // and @userid comes from Utils.myid. being and recs are not accepted here at all.
            DbParameter[] parms = new DbParameter[]
					{
                        DbHelper.MakeInParam("@names", SqlDbType.VarChar,50,names),
						DbHelper.MakeInParam("@pronat", SqlDbType.VarChar,50,pronat),
						DbHelper.MakeInParam("@sdate", SqlDbType.VarChar,50,sdate),
						DbHelper.MakeInParam("@proadm", SqlDbType.VarChar,50,proadm),
						DbHelper.MakeInParam("@surrou", SqlDbType.VarChar,500,surrou),
						DbHelper.MakeInParam("@pyabb", SqlDbType.VarChar,50,pyabb),
						DbHelper.MakeInParam("@pingyin", SqlDbType.VarChar,100,CHS2PinYin.Convert(names)),
						DbHelper.MakeInParam("@longi", SqlDbType.Int,4,longi),
						DbHelper.MakeInParam("@lati", SqlDbType.Int,4,lati),
						DbHelper.MakeInParam("@secid", SqlDbType.Int,4,secid),
						DbHelper.MakeInParam("@stores", SqlDbType.Int,4,stores),
						DbHelper.MakeInParam("@filmer", SqlDbType.Int,4,filmer),
						DbHelper.MakeInParam("@city", SqlDbType.Int,4,city),
						DbHelper.MakeInParam("@dis", SqlDbType.Int,4,dis),
						DbHelper.MakeInParam("@nearby", SqlDbType.Int,4,nearby),
                        DbHelper.MakeInParam("@userid", SqlDbType.Int,4,Utils.myid)};
                string sql = "Insert Into [" + Utils.prefix + "estate]"
                    + " ([estate_name],[estate_pronat],[estate_sdate],"
                    + " [estate_longi],[estate_lati],[estate_proadm],[estate_surrou],"
                    + " [estate_secid],[estate_stores],[estate_filmer],"
                    + " [estate_city],[estate_dis],[estate_userid],[estate_pyabb],[estate_pingyin],[estate_nearby])"
                    + " values(@names,@pronat,@sdate,@longi,@lati,@proadm,"
                    + " @surrou,@secid,@stores,@filmer,@city,@dis,@userid,@pyabb,@pingyin,@nearby)";
                // Same XML and history steps as the longer overload, so a row from either overload
                // gets the same kind of history entry under module 9.
                DataTable myid = DbHelper.ExecuteInsert(sql, "estate", parms);
                Dataoper.AddXml(Xmloper.AddXmlStr(myid, "estate"));
                Inserthistory("", 0, 9, Strtext.tableid(myid), Utils.myid);
                return true;
            }
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加管理权限
        /// </summary>
        public static bool Insertpermis(string names, int level,
            int hsmodi, int hsdel, int hsresprice, int hsckadd, int hsckcon, int hscktel, int hsviews,
            int hrmodi, int hrdel, int hrresprice, int hrckadd, int hrckcon, int hrcktel, int hrviews,
            int rsmodi, int rsdel, int rsresprice, int rsckadd, int rsckcon, int rscktel, int rsviews,
            int rrmodi, int rrdel, int rrresprice, int rrckadd, int rrckcon, int rrcktel, int rrviews,
            int houtrans, int houhas, int hasmodi, int housus, int susmodi, int susdel,
            int commen, int modirecord, int delimg,
            int cusmodi, int cusdel, int custrans, int custom,
            int config, int admins, int adminsmodi, int adminsdel,
            int announ, int announmodi, int announdel, int estate, int estateadd, int estatemodi, int estatedel,
            int linker, int linkermodi, int linkerdel, int guests, int guestsmodi, int guestsdel,
            int stores, int storesmodi, int storesdel,int newsli, int newslimodi, int newslidel, int newart, int newartmodi, int newartdel,
            int turnov, int turnovmodi, int turnovdel,
            int task, int upfile, int databackup, int password, int print, int perm, int permadd, int permmodi, int permdel,
            int taskem, int taskemadd, int taskemmodi, int taskemdel, int summar, int houlic, int talent, int talentmodi, int talentdel,
            int taskre, int taskredel, int trends, int trendsdel,
            int disummar, int summarsdel, int templa, int templamodi, int templadel, int city, int citymodi, int citydel, int organi, int organimodi, int organidel,
            int blackl, int blacklmodi, int blackldel, int sqlot, int cushas, int cusus, int cusin, int filmer, int filmermodi, int filmerdel, int positi, int positimodi, int positidel)
        {
            // Creates a named permission set with a level and one int per permission. Four blocks
            // of seven flags come first, with the prefixes hs, hr, rs and rr and the suffixes
            // modi, del, resprice, ckadd, ckcon, cktel and views. The remaining flags follow by
            // area, most areas having a base flag plus modi and del variants.
            try
            {
            // Every flag is an Int of size 4 stored exactly as passed; the method does not
            // interpret or restrict the values. This array follows the method's parameter order
            // exactly, which makes it the easiest list to check against the signature when adding
            // a permission.
            DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@names", SqlDbType.VarChar,50,names),
						DbHelper.MakeInParam("@level", SqlDbType.Int,4,level),
						DbHelper.MakeInParam("@hsmodi", SqlDbType.Int,4,hsmodi),
						DbHelper.MakeInParam("@hsdel", SqlDbType.Int,4,hsdel),
						DbHelper.MakeInParam("@hsresprice", SqlDbType.Int,4,hsresprice),
						DbHelper.MakeInParam("@hsckadd", SqlDbType.Int,4,hsckadd),
						DbHelper.MakeInParam("@hsckcon", SqlDbType.Int,4,hsckcon),
						DbHelper.MakeInParam("@hscktel", SqlDbType.Int,4,hscktel),
						DbHelper.MakeInParam("@hsviews", SqlDbType.Int,4,hsviews),
						DbHelper.MakeInParam("@hrmodi", SqlDbType.Int,4,hrmodi),
						DbHelper.MakeInParam("@hrdel", SqlDbType.Int,4,hrdel),
						DbHelper.MakeInParam("@hrresprice", SqlDbType.Int,4,hrresprice),
						DbHelper.MakeInParam("@hrckadd", SqlDbType.Int,4,hrckadd),
						DbHelper.MakeInParam("@hrckcon", SqlDbType.Int,4,hrckcon),
						DbHelper.MakeInParam("@hrcktel", SqlDbType.Int,4,hrcktel),
						DbHelper.MakeInParam("@hrviews", SqlDbType.Int,4,hrviews),
						DbHelper.MakeInParam("@rsmodi", SqlDbType.Int,4,rsmodi),
						DbHelper.MakeInParam("@rsdel", SqlDbType.Int,4,rsdel),
						DbHelper.MakeInParam("@rsresprice", SqlDbType.Int,4,rsresprice),
						DbHelper.MakeInParam("@rsckadd", SqlDbType.Int,4,rsckadd),
						DbHelper.MakeInParam("@rsckcon", SqlDbType.Int,4,rsckcon),
						DbHelper.MakeInParam("@rscktel", SqlDbType.Int,4,rscktel),
						DbHelper.MakeInParam("@rsviews", SqlDbType.Int,4,rsviews),
						DbHelper.MakeInParam("@rrmodi", SqlDbType.Int,4,rrmodi),
						DbHelper.MakeInParam("@rrdel", SqlDbType.Int,4,rrdel),
						DbHelper.MakeInParam("@rrresprice", SqlDbType.Int,4,rrresprice),
						DbHelper.MakeInParam("@rrckadd", SqlDbType.Int,4,rrckadd),
						DbHelper.MakeInParam("@rrckcon", SqlDbType.Int,4,rrckcon),
						DbHelper.MakeInParam("@rrcktel", SqlDbType.Int,4,rrcktel),
						DbHelper.MakeInParam("@rrviews", SqlDbType.Int,4,rrviews),
						DbHelper.MakeInParam("@houtrans", SqlDbType.Int,4,houtrans),
						DbHelper.MakeInParam("@houhas", SqlDbType.Int,4,houhas),
						DbHelper.MakeInParam("@hasmodi", SqlDbType.Int,4,hasmodi),
						DbHelper.MakeInParam("@housus", SqlDbType.Int,4,housus),
						DbHelper.MakeInParam("@susmodi", SqlDbType.Int,4,susmodi),
						DbHelper.MakeInParam("@susdel", SqlDbType.Int,4,susdel),
						DbHelper.MakeInParam("@commen", SqlDbType.Int,4,commen),
						DbHelper.MakeInParam("@modirecord", SqlDbType.Int,4,modirecord),
						DbHelper.MakeInParam("@delimg", SqlDbType.Int,4,delimg),
						DbHelper.MakeInParam("@cusmodi", SqlDbType.Int,4,cusmodi),
						DbHelper.MakeInParam("@cusdel", SqlDbType.Int,4,cusdel),
						DbHelper.MakeInParam("@custrans", SqlDbType.Int,4,custrans),
						DbHelper.MakeInParam("@custom", SqlDbType.Int,4,custom),
						DbHelper.MakeInParam("@config", SqlDbType.Int,4,config),
						DbHelper.MakeInParam("@admins", SqlDbType.Int,4,admins),
						DbHelper.MakeInParam("@adminsmodi", SqlDbType.Int,4,adminsmodi),
						DbHelper.MakeInParam("@adminsdel", SqlDbType.Int,4,adminsdel),
						DbHelper.MakeInParam("@announ", SqlDbType.Int,4,announ),
						DbHelper.MakeInParam("@announmodi", SqlDbType.Int,4,announmodi),
						DbHelper.MakeInParam("@announdel", SqlDbType.Int,4,announdel),
						DbHelper.MakeInParam("@estate", SqlDbType.Int,4,estate),
						DbHelper.MakeInParam("@estateadd", SqlDbType.Int,4,estateadd),
						DbHelper.MakeInParam("@estatemodi", SqlDbType.Int,4,estatemodi),
						DbHelper.MakeInParam("@estatedel", SqlDbType.Int,4,estatedel),
						DbHelper.MakeInParam("@linker", SqlDbType.Int,4,linker),
						DbHelper.MakeInParam("@linkermodi", SqlDbType.Int,4,linkermodi),
						DbHelper.MakeInParam("@linkerdel", SqlDbType.Int,4,linkerdel),
						DbHelper.MakeInParam("@guests", SqlDbType.Int,4,guests),
						DbHelper.MakeInParam("@guestsmodi", SqlDbType.Int,4,guestsmodi),
						DbHelper.MakeInParam("@guestsdel", SqlDbType.Int,4,guestsdel),
						DbHelper.MakeInParam("@stores", SqlDbType.Int,4,stores),
						DbHelper.MakeInParam("@storesmodi", SqlDbType.Int,4,storesmodi),
						DbHelper.MakeInParam("@storesdel", SqlDbType.Int,4,storesdel),
                        DbHelper.MakeInParam("@newsli", SqlDbType.Int,4,newsli),
                        DbHelper.MakeInParam("@newslimodi", SqlDbType.Int,4,newslimodi),
                        DbHelper.MakeInParam("@newslidel", SqlDbType.Int,4,newslidel),
						DbHelper.MakeInParam("@newart", SqlDbType.Int,4,newart),
						DbHelper.MakeInParam("@newartmodi", SqlDbType.Int,4,newartmodi),
						DbHelper.MakeInParam("@newartdel", SqlDbType.Int,4,newartdel),
						DbHelper.MakeInParam("@turnov", SqlDbType.Int,4,turnov),
						DbHelper.MakeInParam("@turnovmodi", SqlDbType.Int,4,turnovmodi),
						DbHelper.MakeInParam("@turnovdel", SqlDbType.Int,4,turnovdel),
						DbHelper.MakeInParam("@task", SqlDbType.Int,4,task),
						DbHelper.MakeInParam("@upfile", SqlDbType.Int,4,upfile),
						DbHelper.MakeInParam("@databackup", SqlDbType.Int,4,databackup),
						DbHelper.MakeInParam("@password", SqlDbType.Int,4,password),
						DbHelper.MakeInParam("@print", SqlDbType.Int,4,print),
						DbHelper.MakeInParam("@perm", SqlDbType.Int,4,perm),
						DbHelper.MakeInParam("@permadd", SqlDbType.Int,4,permadd),
						DbHelper.MakeInParam("@permmodi", SqlDbType.Int,4,permmodi),
						DbHelper.MakeInParam("@permdel", SqlDbType.Int,4,permdel),
						DbHelper.MakeInParam("@taskem", SqlDbType.Int,4,taskem),
						DbHelper.MakeInParam("@taskemadd", SqlDbType.Int,4,taskemadd),
						DbHelper.MakeInParam("@taskemmodi", SqlDbType.Int,4,taskemmodi),
						DbHelper.MakeInParam("@taskemdel", SqlDbType.Int,4,taskemdel),
						DbHelper.MakeInParam("@summar", SqlDbType.Int,4,summar),
						DbHelper.MakeInParam("@houlic", SqlDbType.Int,4,houlic),
						DbHelper.MakeInParam("@talent", SqlDbType.Int,4,talent),
						DbHelper.MakeInParam("@talentmodi", SqlDbType.Int,4,talentmodi),
						DbHelper.MakeInParam("@talentdel", SqlDbType.Int,4,talentdel),
                        DbHelper.MakeInParam("@taskre", SqlDbType.Int,4,taskre),
                        DbHelper.MakeInParam("@taskredel", SqlDbType.Int,4,taskredel),
                        DbHelper.MakeInParam("@trends", SqlDbType.Int,4,trends),
                        DbHelper.MakeInParam("@trendsdel", SqlDbType.Int,4,trendsdel),
						DbHelper.MakeInParam("@disummar", SqlDbType.Int,4,disummar),
						DbHelper.MakeInParam("@summarsdel", SqlDbType.Int,4,summarsdel),
						DbHelper.MakeInParam("@templa", SqlDbType.Int,4,templa),
						DbHelper.MakeInParam("@templamodi", SqlDbType.Int,4,templamodi),
						DbHelper.MakeInParam("@templadel", SqlDbType.Int,4,templadel),
						DbHelper.MakeInParam("@city", SqlDbType.Int,4,city),
						DbHelper.MakeInParam("@citymodi", SqlDbType.Int,4,citymodi),
						DbHelper.MakeInParam("@citydel", SqlDbType.Int,4,citydel),
						DbHelper.MakeInParam("@organi", SqlDbType.Int,4,organi),
						DbHelper.MakeInParam("@organimodi", SqlDbType.Int,4,organimodi),
						DbHelper.MakeInParam("@organidel", SqlDbType.Int,4,organidel),
						DbHelper.MakeInParam("@blackl", SqlDbType.Int,4,blackl),
						DbHelper.MakeInParam("@blacklmodi", SqlDbType.Int,4,blacklmodi),
						DbHelper.MakeInParam("@blackldel", SqlDbType.Int,4,blackldel),
						DbHelper.MakeInParam("@sqlot", SqlDbType.Int,4,sqlot),
						DbHelper.MakeInParam("@cushas", SqlDbType.Int,4,cushas),
						DbHelper.MakeInParam("@cusus", SqlDbType.Int,4,cusus),
						DbHelper.MakeInParam("@cusin", SqlDbType.Int,4,cusin),
						DbHelper.MakeInParam("@filmer", SqlDbType.Int,4,filmer),
						DbHelper.MakeInParam("@filmermodi", SqlDbType.Int,4,filmermodi),
						DbHelper.MakeInParam("@filmerdel", SqlDbType.Int,4,filmerdel),
						DbHelper.MakeInParam("@positi", SqlDbType.Int,4,positi),
						DbHelper.MakeInParam("@positimodi", SqlDbType.Int,4,positimodi),
						DbHelper.MakeInParam("@positidel", SqlDbType.Int,4,positidel)
					};
                // The column list and the VALUES list follow the same group order as the array.
                // For example,
                // [permis_taskre],[permis_taskredel],[permis_trends],[permis_trendsdel] pair with
                // @taskre,@taskredel,@trends,@trendsdel. Adding a permission therefore takes four
                // matching edits: a method parameter, a MakeInParam entry, a [permis_...] column
                // and a placeholder at the same position in VALUES.
                string sql = "Insert Into [" + Utils.prefix + "permis]"
                    + " ([permis_name],[permis_level],"
                    + " [permis_hsmodi],[permis_hsdel],[permis_hsresprice],"
                    + " [permis_hsckadd],[permis_hsckcon],[permis_hscktel],[permis_hsviews],"
                    + " [permis_hrmodi],[permis_hrdel],[permis_hrresprice],"
                    + " [permis_hrckadd],[permis_hrckcon],[permis_hrcktel],[permis_hrviews],"
                    + " [permis_rsmodi],[permis_rsdel],[permis_rsresprice],"
                    + " [permis_rsckadd],[permis_rsckcon],[permis_rscktel],[permis_rsviews],"
                    + " [permis_rrmodi],[permis_rrdel],[permis_rrresprice],"
                    + " [permis_rrckadd],[permis_rrckcon],[permis_rrcktel],[permis_rrviews],"
                    + " [permis_houtrans],[permis_houhas],[permis_hasmodi],"
                    + " [permis_housus],[permis_susmodi],[permis_susdel],"
                    + " [permis_commen],[permis_modirecord],[permis_delimg],"
                    + " [permis_cusmodi],[permis_cusdel],[permis_custrans],[permis_custom],"
                    + " [permis_config],[permis_admins],[permis_adminsmodi],[permis_adminsdel],"
                    + " [permis_announ],[permis_announmodi],[permis_announdel],[permis_estate],[permis_estateadd],[permis_estatemodi],[permis_estatedel],"
                    + " [permis_linker],[permis_linkermodi],[permis_linkerdel],"
                    + " [permis_guests],[permis_guestsmodi],[permis_guestsdel],"
                    + " [permis_stores],[permis_storesmodi],[permis_storesdel],[permis_newsli],[permis_newslimodi],[permis_newslidel],"
                    + " [permis_newart],[permis_newartmodi],[permis_newartdel],"
                    + " [permis_turnov],[permis_turnovmodi],[permis_turnovdel],"
                    + " [permis_task],[permis_upfile],"
                    + " [permis_databackup],[permis_password],[permis_print],[permis_perm],[permis_permadd],[permis_permmodi],[permis_permdel],"
                    + " [permis_taskem],[permis_taskemadd],[permis_taskemmodi],[permis_taskemdel],[permis_summar],[permis_houlic],[permis_talent],"
                    + " [permis_talentmodi],[permis_talentdel],"
                    + " [permis_taskre],[permis_taskredel],[permis_trends],[permis_trendsdel],"
                    + " [permis_disummar],[permis_summarsdel],[permis_templa],[permis_templamodi],[permis_templadel],"
                    + " [permis_city],[permis_citymodi],[permis_citydel],"
                    + " [permis_organi],[permis_organimodi],[permis_organidel],"
                    + " [permis_blackl],[permis_blacklmodi],[permis_blackldel],"
                    + " [permis_sqlot],[permis_cushas],[permis_cusus],[permis_cusin],"
                    + " [permis_filmer],[permis_filmermodi],[permis_filmerdel],"
                    + " [permis_positi],[permis_positimodi],[permis_positidel])"
                    + " values(@names,@level,@hsmodi,@hsdel,@hsresprice,@hsckadd,@hsckcon,@hscktel,@hsviews,@hrmodi,@hrdel,@hrresprice,@hrckadd,@hrckcon,@hrcktel,@hrviews,"
                    + " @rsmodi,@rsdel,@rsresprice,@rsckadd,@rsckcon,@rscktel,@rsviews,"
                    + " @rrmodi,@rrdel,@rrresprice,@rrckadd,@rrckcon,@rrcktel,@rrviews,"
                    + " @houtrans,@houhas,@hasmodi,@housus,@susmodi,@susdel,"
                    + " @commen,@modirecord,@delimg,"
                    + " @cusmodi,@cusdel,@custrans,@custom,"
                    + " @config,@admins,@adminsmodi,@adminsdel,"
                    + " @announ,@announmodi,@announdel,@estate,@estateadd,@estatemodi,@estatedel,"
                    + " @linker,@linkermodi,@linkerdel,"
                    + " @guests,@guestsmodi,@guestsdel,"
                    + " @stores,@storesmodi,@storesdel,@newsli,@newslimodi,@newslidel,"
                    + " @newart,@newartmodi,@newartdel,"
                    + " @turnov,@turnovmodi,@turnovdel,"
                    + " @task,@upfile,"
                    + " @databackup,@password,@print,@perm,@permadd,@permmodi,@permdel,"
                    + " @taskem,@taskemadd,@taskemmodi,@taskemdel,@summar,@houlic,@talent,"
                    + " @talentmodi,@talentdel,"
                    + " @taskre,@taskredel,@trends,@trendsdel,"
                    + " @disummar,@summarsdel,@templa,@templamodi,@templadel,"
                    + " @city,@citymodi,@citydel,"
                    + " @organi,@organimodi,@organidel,"
                    + " @blackl,@blacklmodi,@blackldel,"
                    + " @sqlot,@cushas,@cusus,@cusin,"
                    + " @filmer,@filmermodi,@filmerdel,"
                    + " @positi,@positimodi,@positidel)";
                // The returned DataTable is recorded as XML under permis and the insert is logged
                // with Utils.Module.
                DataTable myid = DbHelper.ExecuteInsert(sql, "permis", parms);
                Dataoper.AddXml(Xmloper.AddXmlStr(myid, "permis"));
                Inserthistory("", 0, Utils.Module, Strtext.tableid(myid), Utils.myid);
                return true;
            }
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加楼宇
        /// </summary>
        public static bool Insertbuilds(string names,string protype,string proice,string proicetype,string propertype,string commer,string toward,string differ,string remar,int units,int allfloor,int commd,int commx,int houd,int houx,int esid,int scid,int film)
		{
            // Adds a building with type, orientation and remark fields, the units and allfloor
            // counts, the commd, commx, houd and houx values and the esid, scid and film ids. The
            // creator id is Utils.myid rather than an argument.
            try
            {
                DbParameter[] parms = new DbParameter[] 
					{                        
                        DbHelper.MakeInParam("@names", SqlDbType.VarChar,50,names),
                        DbHelper.MakeInParam("@protype", SqlDbType.VarChar,50,protype),
                        DbHelper.MakeInParam("@proice", SqlDbType.VarChar,50,proice),
                        DbHelper.MakeInParam("@proicetype", SqlDbType.VarChar,50,proicetype),
                        DbHelper.MakeInParam("@propertype", SqlDbType.VarChar,50,propertype),
                        DbHelper.MakeInParam("@commer", SqlDbType.VarChar,50,commer),
                        DbHelper.MakeInParam("@toward", SqlDbType.VarChar,50,toward),
                        DbHelper.MakeInParam("@differ", SqlDbType.VarChar,50,differ),
                        DbHelper.MakeInParam("@remar", SqlDbType.VarChar,3000,remar),
                        DbHelper.MakeInParam("@units", SqlDbType.Int,4,units),
                        DbHelper.MakeInParam("@allfloor", SqlDbType.Int,4,allfloor),
                        DbHelper.MakeInParam("@commd", SqlDbType.Int,4,commd),
                        DbHelper.MakeInParam("@commx", SqlDbType.Int,4,commx),
                        DbHelper.MakeInParam("@houd", SqlDbType.Int,4,houd),
                        DbHelper.MakeInParam("@houx", SqlDbType.Int,4,houx),
                        DbHelper.MakeInParam("@esid", SqlDbType.Int,4,esid),
                        DbHelper.MakeInParam("@scid", SqlDbType.Int,4,scid),
                        DbHelper.MakeInParam("@film", SqlDbType.Int,4,film),
                        DbHelper.MakeInParam("@userid", SqlDbType.Int,4,Utils.myid)};
                // [build_commer] appears after [build_allfloor] in the column list, and @commer
                // sits at the same position in VALUES even though the array declares @commer
                // earlier. remar may hold up to 3000 characters.
                string sql="Insert Into ["+Utils.prefix+"builds]"
					+" ([build_name],[build_protype],[build_proice],[build_proicetype],[build_propertype],"
					+" [build_toward],[build_differ],[build_remar],[build_units],[build_allfloor],"
					+" [build_commer],[build_commd],[build_commx],[build_houd],[build_houx],[build_esid],"
					+" [build_scid],[build_film],[build_userid])"
					+" values(@names,@protype,@proice,@proicetype,@propertype,@toward,@differ,@remar,"
					+" @units,@allfloor,@commer,@commd,@commx,@houd,@houx,@esid,@scid,@film,@userid)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"builds",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"builds"));
				// Logged under the fixed module 10.
				Inserthistory("",0,10,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加部门总结
        /// </summary>
        public static bool Insertsummar(string title, string content, int userid, int stores, int filmer)
		{
            // Stores a department summary with up to 3000 characters of content and the author,
            // store and filmer ids supplied by the caller. History still records Utils.myid as the
            // user, which need not equal userid.
            try
            {                
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@title", SqlDbType.VarChar,50,title),
						DbHelper.MakeInParam("@content", SqlDbType.VarChar,3000,content),
						DbHelper.MakeInParam("@userid", SqlDbType.Int,4,userid),
						DbHelper.MakeInParam("@stores", SqlDbType.Int,4,stores),
						DbHelper.MakeInParam("@filmer", SqlDbType.Int,4,filmer)};
                string sql="Insert Into ["+Utils.prefix+"summar]"
					+" ([summar_title],[summar_content],[summar_userid],"
					+" [summar_stores],[summar_filmer])"
					+" values(@title,@content,@userid,@stores,@filmer)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"summar",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"summar"));
				Inserthistory("",0,Utils.Module,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加区域市场
        /// </summary>
        public static bool Insertsectio(string names,string address,int sort,int stores,int filmid, int city, int userid)
		{
            // Adds a section with a name, address, sort value and the stores, filmid and city ids.
            // userid comes from the caller and is written to the row, while the history row uses
            // Utils.myid instead.
            try
            {                
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@names", SqlDbType.VarChar,50,names),
						DbHelper.MakeInParam("@address", SqlDbType.VarChar,50,address),
						DbHelper.MakeInParam("@userid", SqlDbType.Int,4,userid),
						DbHelper.MakeInParam("@sort",SqlDbType.Int,4,sort),
						DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores),
						DbHelper.MakeInParam("@filmid",SqlDbType.Int,4,filmid),
						DbHelper.MakeInParam("@city", SqlDbType.Int,4,city)};
                string sql="Insert Into ["+Utils.prefix+"sectio] ([section_name],[section_address],"
					+" [section_userid],[section_sort],[section_stores],[section_filmid],[section_city])"
					+" values(@names,@address,@userid,@sort,@stores,@filmid,@city)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"sectio",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"sectio"));
				// Logged under the fixed module 8.
				Inserthistory("",0,8,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加考核模型
        /// </summary>
        public static bool Insertaskem(string names, int addhousedate, int addhouse, int houserange, int housepun, int housenumber, int housepunum,
            int comhousedate, int comhouse, int comrange, int compun, int comnumber, int compunum,
            int addcustomdate, int addcustom, int customrange, int custompun, int customnumber, int custompunum,
            int folcustomdate, int folcustom, int filcustomrange, int folcustompun, int folnumber, int folcustompunum)
		{
            // Stores an assessment model: a name followed by four blocks of six ints each, with
            // the prefixes addhouse, comhouse, addcustom and folcustom. Each block has a date
            // value, a base value, a range, a pun value, a number and a punum value, all stored
            // exactly as passed, with no check that they fit together.
            try
            {                
                DbParameter[] parms = new DbParameter[]  
					{
						DbHelper.MakeInParam("@names", SqlDbType.VarChar,50,names),
						DbHelper.MakeInParam("@addhousedate", SqlDbType.Int,4,addhousedate),
						DbHelper.MakeInParam("@addhouse", SqlDbType.Int,4,addhouse),
						DbHelper.MakeInParam("@houserange", SqlDbType.Int,4,houserange),
						DbHelper.MakeInParam("@housepun", SqlDbType.Int,4,housepun),
						DbHelper.MakeInParam("@housenumber", SqlDbType.Int,4,housenumber),
						DbHelper.MakeInParam("@housepunum", SqlDbType.Int,4,housepunum),
						DbHelper.MakeInParam("@comhousedate", SqlDbType.Int,4,comhousedate),
						DbHelper.MakeInParam("@comhouse", SqlDbType.Int,4,comhouse),
						DbHelper.MakeInParam("@comrange", SqlDbType.Int,4,comrange),
						DbHelper.MakeInParam("@compun", SqlDbType.Int,4,compun),
						DbHelper.MakeInParam("@comnumber", SqlDbType.Int,4,comnumber),
						DbHelper.MakeInParam("@compunum", SqlDbType.Int,4,compunum),
						DbHelper.MakeInParam("@addcustomdate", SqlDbType.Int,4,addcustomdate),
						DbHelper.MakeInParam("@addcustom", SqlDbType.Int,4,addcustom),
						DbHelper.MakeInParam("@customrange", SqlDbType.Int,4,customrange),
						DbHelper.MakeInParam("@custompun", SqlDbType.Int,4,custompun),
						DbHelper.MakeInParam("@customnumber", SqlDbType.Int,4,customnumber),
						DbHelper.MakeInParam("@custompunum", SqlDbType.Int,4,custompunum),
						DbHelper.MakeInParam("@folcustomdate", SqlDbType.Int,4,folcustomdate),
						DbHelper.MakeInParam("@folcustom", SqlDbType.Int,4,folcustom),
						DbHelper.MakeInParam("@filcustomrange", SqlDbType.Int,4,filcustomrange),
						DbHelper.MakeInParam("@folcustompun", SqlDbType.Int,4,folcustompun),
						DbHelper.MakeInParam("@folnumber", SqlDbType.Int,4,folnumber),
						DbHelper.MakeInParam("@folcustompunum", SqlDbType.Int,4,folcustompunum)
                    };
                // Columns and placeholders run in the same block order as the arguments, and the
                // range of the last block is filcustomrange in the argument, the placeholder and
                // the column alike.
                string sql="Insert Into ["+Utils.prefix+"taskem]"
					+" ([taskem_name],[taskem_addhousedate],[taskem_addhouse],[taskem_houserange],[taskem_housepun],"
					+" [taskem_housenumber],[taskem_housepunum],[taskem_comhousedate],[taskem_comhouse],"
					+" [taskem_comrange],[taskem_compun],[taskem_comnumber],[taskem_compunum],"
					+" [taskem_addcustomdate],[taskem_addcustom],[taskem_customrange],[taskem_custompun],"
					+" [taskem_customnumber],[taskem_custompunum],[taskem_folcustomdate],[taskem_folcustom],"
					+" [taskem_filcustomrange],[taskem_folcustompun],[taskem_folnumber],[taskem_folcustompunum])"
					+" values(@names,@addhousedate,@addhouse,@houserange,@housepun,"
					+" @housenumber,@housepunum,@comhousedate,@comhouse,"
					+" @comrange,@compun,@comnumber,@compunum,"
					+" @addcustomdate,@addcustom,@customrange,@custompun,"
					+" @customnumber,@custompunum,@folcustomdate,@folcustom,"
					+" @filcustomrange,@folcustompun,@folnumber,@folcustompunum)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"taskem",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"taskem"));
				Inserthistory("",0,Utils.Module,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        ///添加任务
        /// </summary>
        public static bool Insertaskre(string names, string content, string house, string custom, string exectime, string stoptime, int userid, int adminuser, int netask, int numbe, int stores, int film, int city, int complete)
		{
            // Adds a task with two time bounds. exectime and stoptime are both run through
            // DateTime.Parse while the array is built, so if either is null or unreadable the
            // method returns false before the database is touched. No order between the two times
            // is checked.
            try
            {                
                // content, house and custom are all VarChar(50) strings. house and custom are
                // stored as text rather than int ids, and content is limited to 50 characters,
                // unlike the 3000-character content fields elsewhere in this class.
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@names", SqlDbType.VarChar,50,names),
						DbHelper.MakeInParam("@content", SqlDbType.VarChar,50,content),
						DbHelper.MakeInParam("@house", SqlDbType.VarChar,50,house),
						DbHelper.MakeInParam("@custom", SqlDbType.VarChar,50,custom),
						DbHelper.MakeInParam("@exectime", SqlDbType.DateTime,8,DateTime.Parse(exectime)),
						DbHelper.MakeInParam("@stoptime", SqlDbType.DateTime,8,DateTime.Parse(stoptime)),
						DbHelper.MakeInParam("@userid", SqlDbType.Int,4,userid),
						DbHelper.MakeInParam("@adminuser", SqlDbType.Int,4,adminuser),
						DbHelper.MakeInParam("@netask", SqlDbType.Int,4,netask),
						DbHelper.MakeInParam("@numbe", SqlDbType.Int,4,numbe),
						DbHelper.MakeInParam("@stores", SqlDbType.Int,4,stores),
						DbHelper.MakeInParam("@film", SqlDbType.Int,4,film),
						DbHelper.MakeInParam("@city", SqlDbType.Int,4,city),
						DbHelper.MakeInParam("@complete", SqlDbType.Int,4,complete)};
                // The VALUES list puts @userid and @adminuser before the two times, matching the
                // column list, while the array declares the times first.
                string sql="Insert Into ["+Utils.prefix+"taskre]"
					+" ([taskre_name],[taskre_content],[taskre_house],[taskre_custom],[taskre_userid],"
					+" [taskre_adminuser],[taskre_exectime],[taskre_stoptime],"
					+" [taskre_netask],[taskre_numbe],[taskre_stores],[taskre_film],[taskre_city],[taskre_complete])"
					+" values(@names,@content,@house,@custom,@userid,@adminuser,@exectime,@stoptime,"
					+" @netask,@numbe,@stores,@film,@city,@complete)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"taskre",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"taskre"));
				Inserthistory("",0,Utils.Module,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加售楼处
        /// </summary>
        public static bool Insertfilmer(string names,int city)
		{
            // Adds a filmer row holding only a name of up to 50 characters and a city id; history
            // is logged under Utils.Module.
            try
            {                
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@names", SqlDbType.VarChar,50,names),
						DbHelper.MakeInParam("@city", SqlDbType.Int,4,city)};
                string sql="Insert Into ["+Utils.prefix+"filmer] ([film_name],[film_city])"
					+" values(@names,@city)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"filmer",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"filmer"));
				Inserthistory("",0,Utils.Module,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加文章分类
        /// </summary>
        public static bool Insertnewsli(string names, string Keyword, string Descript, int userid)
		{
            // Adds an article category. The placeholders are lower-case @keyword and @descript
            // although the arguments are Keyword and Descript; names in the array and in VALUES
            // must match each other, not the C# argument names.
            try
            {                
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@names", SqlDbType.VarChar,50,names),
						DbHelper.MakeInParam("@keyword", SqlDbType.VarChar,50,Keyword),
						DbHelper.MakeInParam("@descript", SqlDbType.VarChar,200,Descript),
						DbHelper.MakeInParam("@userid", SqlDbType.Int,4,userid)};
                string sql="Insert Into ["+Utils.prefix+"newsli] ([newsli_name],[newsli_keyword],"
					+" [newsli_descript],[newsli_userid])"
					+" values(@names,@keyword,@descript,@userid)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"newsli",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"newsli"));
				// Logged under the fixed module 11.
				Inserthistory("",0,11,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加楼栋模板
        /// </summary>
        public static bool Insertempla(string names,string paths)
		{
            // Stores a template name and a path, each up to 50 characters; the path is saved as
            // text and is not checked against any file here.
            try
            {                
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@names", SqlDbType.VarChar,50,names),
						DbHelper.MakeInParam("@paths", SqlDbType.VarChar,50,paths)};
                string sql="Insert Into ["+Utils.prefix+"templa] ([templa_name],"
					+" [templa_paths])"
					+" values(@names,@paths)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"templa",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"templa"));
				// Logged under the fixed module 18.
				Inserthistory("",0,18,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加动态栏目
        /// </summary>
        public static bool Insertrends(string reason, string expectime, int userid,int stores,int filmer, int types)
		{
            // Adds an entry with a reason of up to 3000 characters, an expected time and the user,
            // store, filmer and type ints. expectime is parsed with DateTime.Parse, so a missing
            // or malformed value returns false and writes nothing.
            try
            {                
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@reason", SqlDbType.VarChar,3000,reason),
						DbHelper.MakeInParam("@expectime", SqlDbType.DateTime,8,DateTime.Parse(expectime)),
						DbHelper.MakeInParam("@userid", SqlDbType.Int,4,userid),
						DbHelper.MakeInParam("@stores", SqlDbType.Int,4,stores),
						DbHelper.MakeInParam("@filmer", SqlDbType.Int,4,filmer),
						DbHelper.MakeInParam("@types", SqlDbType.Int,4,types)};
                string sql="Insert Into ["+Utils.prefix+"trends]"
					+" ([trends_reason],[trends_expectime],[trends_userid],"
					+" [trends_stores],[trends_filmer],[trends_types])"
					+" values(@reason,@expectime,@userid,@stores,@filmer,@types)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"trends",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"trends"));
				// Logged under the fixed module 20.
				Inserthistory("",0,20,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}
        
        /// <summary>
        /// 添加修改记录
        /// </summary>
        public static void Insertmodire(string content)
		{
            // Writes a change record for the item identified by the static Utils.artid and
            // Utils.Module, made by the user in Utils.myid; the only argument is the content text.
            // Those three statics must therefore describe the edited record before the call. The
            // method returns nothing and discards any exception, so a caller cannot tell whether
            // the record was saved.
            try
            {
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@content", SqlDbType.VarChar,3000,content),
						DbHelper.MakeInParam("@userid", SqlDbType.Int,4,Utils.myid),
						DbHelper.MakeInParam("@artid", SqlDbType.Int,4,Utils.artid),
						DbHelper.MakeInParam("@module", SqlDbType.Int,4,Utils.Module)};
                string sql="Insert Into ["+Utils.prefix+"modire] ([modire_content],"
					+" [modire_userid],[modire_artid],[modire_module])"
					+" values(@content,@userid,@artid,@module)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"modire",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"modire"));
				// History for the change record uses the fixed module 42 and the id read from the
				// inserted DataTable, not Utils.artid.
				Inserthistory("",0,42,Strtext.tableid(myid),Utils.myid);
			}
            catch
            {

            }
		}

        /// <summary>
        /// 添加黑名单
        /// </summary>
        public static bool Insertblackl(string name, string tel, string tel2, string place)
		{
            // Adds a blacklist entry of a name, two phone numbers and a place, each up to 50
            // characters. No comparison with existing entries is made here.
            try
            {                
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@name", SqlDbType.VarChar,50,name),
						DbHelper.MakeInParam("@tel", SqlDbType.VarChar,50,tel),
						DbHelper.MakeInParam("@tel2", SqlDbType.VarChar,50,tel2),
						DbHelper.MakeInParam("@place", SqlDbType.VarChar,50,place)};
                string sql="Insert Into ["+Utils.prefix+"blackl]"
					+" ([blackl_name],[blackl_tel],[blackl_tel2],[blackl_place])"
					+" values(@name,@tel,@tel2,@place)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"blackl",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"blackl"));
				Inserthistory("",0,Utils.Module,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}

        /// <summary>
        /// 添加发展动态
        /// </summary>
        public static bool Insertprogre(string content, int turnov, int around, decimal interm, int userid, int myid)
		{
            // Adds a progress entry for a deal. It stores content of up to 3000 characters, the
            // turnov and around ints, a Decimal interm, and two ids, userid and myid, both written
            // to the row.
            try
            {                
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@content", SqlDbType.VarChar,3000,content),
						DbHelper.MakeInParam("@turnov",SqlDbType.Int,4,turnov),
						DbHelper.MakeInParam("@around",SqlDbType.Int,4,around),
						DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
						DbHelper.MakeInParam("@myid",SqlDbType.Int,4,myid),
						DbHelper.MakeInParam("@interm",SqlDbType.Decimal,9,interm)};
                string sql="Insert Into ["+Utils.prefix+"progre] ([progre_content],"
					+" [progre_turnov],[progre_around],[progre_userid],"
					+" [progre_interm],[progre_myid])"
					+" values(@content,@turnov,@around,@userid,@interm,@myid)";
				// The result is named mymyid because the method already has a parameter called
				// myid. The history call below still takes its user from Utils.myid, not from that
				// parameter.
				DataTable mymyid=DbHelper.ExecuteInsert(sql,"progre",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(mymyid,"progre"));
				// Logged under the fixed module 41.
				Inserthistory("",0,41,Strtext.tableid(mymyid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}
        
        /// <summary>
        /// 添加搜藏夹
        /// </summary>
        public static bool Insertfavori(string name, int module, int artid, int userid)
		{
            // Adds a bookmark that points at a record by module number and artid for a given user,
            // with a display name of up to 100 characters.
            try
            {                
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@name", SqlDbType.VarChar,100,name),
						DbHelper.MakeInParam("@module", SqlDbType.Int,4,module),
						DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid),
						DbHelper.MakeInParam("@userid", SqlDbType.Int,4,userid)};
                string sql="Insert Into ["+Utils.prefix+"favori]"
					+" ([favori_name],[favori_module],[favori_artid],[favori_userid])"
					+" values(@name,@module,@artid,@userid)";
				DataTable myid=DbHelper.ExecuteInsert(sql,"favori",parms);
				Dataoper.AddXml(Xmloper.AddXmlStr(myid,"favori"));
				// Logged under the fixed module 32.
				Inserthistory("",0,32,Strtext.tableid(myid),Utils.myid);
                return true;
			}
            catch
            {
                return false;
            }
		}
        
        /// <summary>
        /// 添加历史记录
        /// </summary>
        public static void Inserthistory(string name,int type,int module,int artid,int userid)
		{try{
			// Every other method in this class calls this one with an empty name and type 0,
			// passing only the module, the new row's id and Utils.myid. From this class, those two
			// columns therefore always hold the same values.
			DbParameter[] parms = new DbParameter[]
					{
						DbHelper.MakeInParam("@name", SqlDbType.VarChar,50,name),
						DbHelper.MakeInParam("@type", SqlDbType.Int,4,type),
						DbHelper.MakeInParam("@module", SqlDbType.Int,4,module),
						DbHelper.MakeInParam("@artid", SqlDbType.Int,4,artid),
						DbHelper.MakeInParam("@userid", SqlDbType.Int,4,userid)};

			// Unlike the other inserts, this one passes no table suffix, has no XML step and does
			// not log itself, so a history write never triggers another history write.
			string sql="Insert Into ["+Utils.prefix+"history]"
                    +" ([history_name],[history_type],[history_module],[history_artid],[history_userid])"
                    +" values(@name,@type,@module,@artid,@userid)";
			// ExecuteNonQuery runs the statement without reading back an id. The surrounding try
			// swallows every exception, so a history failure never reaches the caller and cannot
			// change the caller's result.
			DbHelper.ExecuteNonQuery(sql,parms);
			}catch{}
		}

        /// <summary>
        /// 添加消息
        /// </summary>
        public static bool Insertchatre(string sendout, string receive, string massuser, string content)
		{
            // Holds the outcome so that both paths reach the single return at the end.
            bool OK;
            try
            {
                // massuser and content are NText with declared sizes of 1000000 and 100000000, far
                // larger than any other field here, so long massuser and content text each travel
                // in one parameter.
                DbParameter[] parms = new DbParameter[] 
					{
						DbHelper.MakeInParam("@sendout", SqlDbType.VarChar,50,sendout),
						DbHelper.MakeInParam("@receive", SqlDbType.VarChar,50,receive),
						DbHelper.MakeInParam("@massuser", SqlDbType.NText,1000000,massuser),
						DbHelper.MakeInParam("@content", SqlDbType.NText,100000000,content)};
                string sql="Insert Into ["+Utils.prefix+"chatre]"
					+" ([chatre_sendout],[chatre_receive],[chatre_massuser],[chatre_content])"
					+" values(@sendout,@receive,@massuser,@content)";
				// Uses ExecuteNonQuery rather than ExecuteInsert, so no DataTable comes back. As a
				// result this message insert has no XML copy and no history entry, unlike the
				// other bool methods.
				DbHelper.ExecuteNonQuery(sql,parms);
                OK = true;
			}
            catch
            {
                // Any exception, database errors included, is reduced to false with no detail
                // kept.
                OK = false;
            }
            return OK;
        }
	}
}
