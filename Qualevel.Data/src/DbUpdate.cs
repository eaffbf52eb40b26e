/*
 * Holds the static update routines for the site's tables. Most methods follow one fixed sequence.
 * First they turn their arguments into typed input parameters with DbHelper.MakeInParam. Then they
 * run one UPDATE against the table whose name is Utils.prefix plus a fixed name, and pass the
 * DataTable returned by DbHelper.ExecuteUpdate through Xmloper.ModiXmlStr into Dataoper.ModiXml.
 * Last, they write a history row with DbInsert.Inserthistory, using the static Utils.myid. A few
 * methods only select rows and hand them to Dataoper.ModiXmls, and the two chat methods at the end
 * run a bare ExecuteNonQuery. Every method except updatetrends catches all exceptions, reporting
 * them as false, or not at all when void.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Qualevel.Common;

namespace Qualevel.Data
{
	/// <summary>
	/// Database Oper For Update
	/// </summary>
	public class DbUpdate
	{
		#region StructField
		/// <summary>
		/// Every member of DbUpdate is static, so callers never need an instance. This empty
		/// constructor sets up no state.
		/// </summary>
		public DbUpdate()
		{
		}
		#endregion

		#region house

		/// <summary>
		/// Update Resource House Record
		/// </summary>
		public static bool updatehouse(string title,string lot,string address,string unit,string roomno,string decor,string contact,string property,string prono,string propertype,string tel,string pricetype,string wpricetype,string perip,string infra,string proadm,string proice,string proicetype,string pronat,int addate,string tranfees,string differ,string toward,string protype,string constru,string status,string seehou,string keyloca,int payme,string thisno,string pinyin,string pinyinabb,string detail,string wdetail,decimal area,decimal price,decimal wprice,int spartroom,int sparthall,int bath,int balcony,int types,int fiid,int scid,int esid,int buid,int userid,int floor,int allfloor,int recs,int licit,int commiss,int stores,int nearby,int unitprice,int sztime,string soldtime,int artid)
		{
			// One try block covers everything from building the parameters to writing history. A
			// failure at any step, including parsing soldtime, therefore ends in false. Steps that
			// finished before the failure are not undone here.
			try 
			{
				// Each argument becomes a typed input parameter. Text is VarChar with sizes 50 to
				// 1000, ids and counts are Int with size 4, and area and prices are Decimal with
				// size 9. Two values are computed rather than copied. @city comes from
				// Strtext.fitoci(fiid), so the stored city always follows fiid. @soldtime comes
				// from DateTime.Parse(soldtime) in the current culture, so text such as n/a throws
				// here, before any SQL runs, and the row stays untouched.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@title",SqlDbType.VarChar,50,title),
									DbHelper.MakeInParam("@lot",SqlDbType.VarChar,50,lot),
									DbHelper.MakeInParam("@address",SqlDbType.VarChar,500,address),
									DbHelper.MakeInParam("@unit",SqlDbType.VarChar,500,unit),
									DbHelper.MakeInParam("@roomno",SqlDbType.VarChar,500,roomno),
									DbHelper.MakeInParam("@decor",SqlDbType.VarChar,50,decor),
									DbHelper.MakeInParam("@contact",SqlDbType.VarChar,500,contact),
									DbHelper.MakeInParam("@property",SqlDbType.VarChar,500,property),
									DbHelper.MakeInParam("@prono",SqlDbType.VarChar,500,prono),
									DbHelper.MakeInParam("@propertype",SqlDbType.VarChar,50,propertype),
									DbHelper.MakeInParam("@tel",SqlDbType.VarChar,500,tel),
									DbHelper.MakeInParam("@pricetype",SqlDbType.VarChar,50,pricetype),
									DbHelper.MakeInParam("@wpricetype",SqlDbType.VarChar,50,wpricetype),
									DbHelper.MakeInParam("@perip",SqlDbType.VarChar,50,perip),
									DbHelper.MakeInParam("@infra",SqlDbType.VarChar,50,infra),
									DbHelper.MakeInParam("@proadm",SqlDbType.VarChar,50,proadm),
									DbHelper.MakeInParam("@proice",SqlDbType.VarChar,50,proice),
									DbHelper.MakeInParam("@proicetype",SqlDbType.VarChar,50,proicetype),
									DbHelper.MakeInParam("@pronat",SqlDbType.VarChar,50,pronat),
									DbHelper.MakeInParam("@addate",SqlDbType.Int,4,addate),
									DbHelper.MakeInParam("@tranfees",SqlDbType.VarChar,50,tranfees),
									DbHelper.MakeInParam("@differ",SqlDbType.VarChar,50,differ),
									DbHelper.MakeInParam("@toward",SqlDbType.VarChar,50,toward),
									DbHelper.MakeInParam("@protype",SqlDbType.VarChar,50,protype),
									DbHelper.MakeInParam("@constru",SqlDbType.VarChar,50,constru),
									DbHelper.MakeInParam("@status",SqlDbType.VarChar,50,status),
									DbHelper.MakeInParam("@seehou",SqlDbType.VarChar,50,seehou),
									DbHelper.MakeInParam("@keyloca",SqlDbType.VarChar,50,keyloca),
									DbHelper.MakeInParam("@thisno",SqlDbType.VarChar,50,thisno),
									DbHelper.MakeInParam("@pinyin",SqlDbType.VarChar,200,pinyin),
									DbHelper.MakeInParam("@pinyinabb",SqlDbType.VarChar,50,pinyinabb),
									DbHelper.MakeInParam("@detail",SqlDbType.VarChar,1000,detail),
									DbHelper.MakeInParam("@wdetail",SqlDbType.VarChar,1000,wdetail),
									DbHelper.MakeInParam("@area",SqlDbType.Decimal,9,area),
									DbHelper.MakeInParam("@price",SqlDbType.Decimal,9,price),
									DbHelper.MakeInParam("@wprice",SqlDbType.Decimal,9,wprice),
									DbHelper.MakeInParam("@spartroom",SqlDbType.Int,4,spartroom),
									DbHelper.MakeInParam("@sparthall",SqlDbType.Int,4,sparthall),
									DbHelper.MakeInParam("@bath",SqlDbType.Int,4,bath),
									DbHelper.MakeInParam("@balcony",SqlDbType.Int,4,balcony),
									DbHelper.MakeInParam("@payme",SqlDbType.Int,4,payme),
									DbHelper.MakeInParam("@types",SqlDbType.Int,4,types),
									DbHelper.MakeInParam("@fiid",SqlDbType.Int,4,fiid),
									DbHelper.MakeInParam("@scid",SqlDbType.Int,4,scid),
									DbHelper.MakeInParam("@esid",SqlDbType.Int,4,esid),
									DbHelper.MakeInParam("@buid",SqlDbType.Int,4,buid),
									DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
									DbHelper.MakeInParam("@floor",SqlDbType.Int,4,floor),
									DbHelper.MakeInParam("@allfloor",SqlDbType.Int,4,allfloor),
									DbHelper.MakeInParam("@recs",SqlDbType.Int,4,recs),
									DbHelper.MakeInParam("@licit",SqlDbType.Int,4,licit),
									DbHelper.MakeInParam("@commiss",SqlDbType.Int,4,commiss),
									DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores),
									DbHelper.MakeInParam("@nearby",SqlDbType.Int,4,nearby),
									DbHelper.MakeInParam("@unitprice",SqlDbType.Int,4,unitprice),
									DbHelper.MakeInParam("@sztime",SqlDbType.Int,4,sztime),
									DbHelper.MakeInParam("@city",SqlDbType.Int,4,Strtext.fitoci(fiid)),
									DbHelper.MakeInParam("@soldtime",SqlDbType.DateTime,4,DateTime.Parse(soldtime)),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// A single statement rewrites the houser row whose id equals artid. Apart from
				// Utils.prefix, the text is fixed, and every value reaches it through the
				// parameters above. Some argument names differ from their columns: @types fills
				// house_type and @recs fills house_rec. Adding a field means changing the
				// signature, the parameter array and this SET list together.
				string sql = "update ["+Utils.prefix+"houser] set [house_lot]=@lot,[house_address]=@address,[house_unit]=@unit,[house_roomno]=@roomno,[house_decor]=@decor,[house_contact]=@contact,[house_property]=@property,[house_prono]=@prono,[house_propertype]=@propertype,[house_tel]=@tel,[house_pricetype]=@pricetype,[house_wpricetype]=@wpricetype,[house_infra]=@infra,[house_proadm]=@proadm,[house_proice]=@proice,[house_proicetype]=@proicetype,[house_pronat]=@pronat,[house_addate]=@addate,[house_tranfees]=@tranfees,[house_differ]=@differ,[house_toward]=@toward,[house_protype]=@protype,[house_constru]=@constru,[house_status]=@status,[house_seehou]=@seehou,[house_keyloca]=@keyloca,[house_payme]=@payme,[house_detail]=@detail,[house_wdetail]=@wdetail,[house_area]=@area,[house_price]=@price,[house_wprice]=@wprice,[house_spartroom]=@spartroom,[house_sparthall]=@sparthall,[house_bath]=@bath,[house_balcony]=@balcony,[house_type]=@types,[house_fiid]=@fiid,[house_scid]=@scid,[house_esid]=@esid,[house_buid]=@buid,[house_userid]=@userid,[house_floor]=@floor,[house_allfloor]=@allfloor,[house_rec]=@recs,[house_licit]=@licit,[house_commiss]=@commiss,[house_stores]=@stores,[house_thisno]=@thisno,[house_pinyin]=@pinyin,[house_pinyinabb]=@pinyinabb,[house_nearby]=@nearby,[house_unitprice]=@unitprice,[house_title]=@title,[house_perip]=@perip,[house_sztime]=@sztime,[house_city]=@city,[house_soldtime]=@soldtime where id=@artid";
				// DbHelper.ExecuteUpdate is given the SQL, the table name houser and artid. The
				// DataTable it returns is what the next step serialises, and the same table name
				// is used in the SQL, here and in ModiXml.
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"houser",artid,parms);
				// The returned DataTable is turned into a string by Xmloper.ModiXmlStr. That
				// string is handed to Dataoper.ModiXml under the key houser, with artid as text.
				// This runs only if the update did not throw.
				Dataoper.ModiXml("houser",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// A history row follows, with the acting user taken from the static Utils.myid.
				// The second and third arguments, 1 and 1, are the same in every houser method in
				// this file that writes history.
				DbInsert.Inserthistory("",1,1,artid,Utils.myid);
				// True means the update, the serialisation and the history call all completed
				// without an exception. The method does not itself inspect how many rows the WHERE
				// clause changed.
				return true;
			}
			catch
			{
				// Any exception is swallowed and becomes false, whether it came from parsing, the
				// database, the serialising step or the history insert. The exception object is
				// not kept, so callers only learn that something failed.
				return false;
			}
		}



		/// <summary>
		/// Update Resource House Record
		/// </summary>

		public static bool updatehouserid(int types,int licit,int artid)
		{
			// Updates only two columns of a houser row and leaves the others as they are. It still
			// goes through the same sequence as the full edit: update, serialise, then log.
			try 
			{
				// Three Int parameters: types goes to house_type, licit goes to house_licit, and
				// artid selects the row.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@types",SqlDbType.Int,4,types),
									DbHelper.MakeInParam("@licit",SqlDbType.Int,4,licit),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				string sql = "update ["+Utils.prefix+"houser] set [house_type]=@types,[house_licit]=@licit where id=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"houser",artid,parms);
				// Only two columns changed, yet the whole DataTable returned by the update is
				// serialised again. It is stored under houser and this id, exactly as after a full
				// edit.
				Dataoper.ModiXml("houser",artid.ToString(),Xmloper.ModiXmlStr(dt));
				DbInsert.Inserthistory("",1,1,artid,Utils.myid);
				return true;
			}
			catch
			{
				// A failed write and a failure in the later steps both come back as false, with
				// nothing to tell them apart.
				return false;
			}
		}

		/// <summary>
		/// Update Resource House Record
		/// </summary>
		public static bool updatehouseuser(int userid,int stores,int artid)
		{
			try 
			{
				// userid goes to house_userid and stores goes to house_stores in one statement, so
				// the two always change together. To keep one of them, the caller must pass its
				// current value back in.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
									DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				string sql = "update ["+Utils.prefix+"houser] set [house_userid]=@userid,[house_stores]=@stores where id=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"houser",artid,parms);
				Dataoper.ModiXml("houser",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// The history arguments are the same as for a full edit, so they do not by
				// themselves separate a reassignment from any other houser change.
				DbInsert.Inserthistory("",1,1,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}




		/// <summary>
		/// Batch Save Delete User Selling Rent House
		/// </summary>
		public static bool updatehouse(int userid)
		{
			// Reads instead of writing. It makes no UPDATE and no history entry; the only effect
			// is the ModiXmls call on the selected rows.
			try 
			{
				// Selects every houser row whose house_userid is 0 and whose house_type is 0 or 3,
				// highest id first. The text is fixed apart from Utils.prefix, so no parameters
				// are needed.
				string sql = "select * from ["+Utils.prefix+"houser] where [house_userid]=0 and ([house_type]=0 or [house_type]=3) order by [id] desc";
				// DbHelper.Getsealist returns a DataSet, and only its first table is used. If the
				// set holds no tables, Tables[0] throws, and the method returns false.
				System.Data.DataSet dt = DbHelper.Getsealist(sql);
				// All matching rows go to Dataoper.ModiXmls in a single call, with the key houser
				// and the number 1. A query that matches nothing still makes the call, with an
				// empty table.
				Dataoper.ModiXmls(dt.Tables[0],"houser",1);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Update Resource House Record
		/// </summary>
		public static bool converhouser(int userid,int artid)
		{
			try 
			{
				// Only the owner column changes: house_userid takes userid for the row artid.
				// house_stores is left as it was, whereas updatehouseuser sets both.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// The WHERE clause brackets the column as [id]. It selects the same single row as
				// the plain id used in the methods above.
				string sql = "update ["+Utils.prefix+"houser] set [house_userid]=@userid where [id]=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"houser",artid,parms);
				Dataoper.ModiXml("houser",artid.ToString(),Xmloper.ModiXmlStr(dt));
				DbInsert.Inserthistory("",1,1,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Update Resource House Record
		/// </summary>
		public static bool refhouser(int artid)
		{
			try 
			{
				// The refresh time does not come from the caller. Utils.GetDateTime() returns
				// text, and DateTime.Parse turns it back into a DateTime. That text must therefore
				// parse in the current culture, or the method returns false before anything is
				// written.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@reftimes",SqlDbType.DateTime,8,DateTime.Parse(Utils.GetDateTime())),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// Only house_reftimes is written; every other column keeps its value.
				string sql = "update ["+Utils.prefix+"houser] set [house_reftimes]=@reftimes where [id]=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"houser",artid,parms);
				Dataoper.ModiXml("houser",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// The refresh is logged with the same arguments as any other houser edit.
				DbInsert.Inserthistory("",1,1,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion


		#region retail

		/// <summary>
		/// Update Commercial House Record
		/// </summary>
		public static bool updateretail(string title,string lot,string address,string unit,string roomno,string decor,string contact,string property,string prono,string propertype,string tel,string pricetype,string wpricetype,string tranfees,string perip,string infra,string proadm,string proice,string proicetype,string commer,int addate,string status,string mortgage,string toward,string business,string seehou,string keyloca,decimal rentmoney,string rentype,string thisno,string pinyin,string pinyinabb,string detail,string wdetail,decimal bay,decimal intodeep,decimal area,decimal price,decimal wprice,int commiss,int userid,int payme,int types,int floor,int allfloor,int recs,int buid,int esid,int scid,int fiid,int stores,int nearby,int unitprice,int sztime,string soldtime,int artid)
		{
			// Same pattern as updatehouse, applied to the retail table: parameters, one UPDATE,
			// serialisation, then history, all inside one try.
			try 
			{
				// Built like the houser list, plus fields that only retail has. rentmoney, bay and
				// intodeep are Decimal with size 9; commer, mortgage, business and rentype are
				// VarChar 50. @city is again Strtext.fitoci(fiid), and @soldtime is
				// DateTime.Parse(soldtime), so an unparseable soldtime ends the method before the
				// database is reached.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@title",SqlDbType.VarChar,50,title),
									DbHelper.MakeInParam("@lot",SqlDbType.VarChar,50,lot),
									DbHelper.MakeInParam("@address",SqlDbType.VarChar,500,address),
									DbHelper.MakeInParam("@unit",SqlDbType.VarChar,500,unit),
									DbHelper.MakeInParam("@roomno",SqlDbType.VarChar,500,roomno),
									DbHelper.MakeInParam("@decor",SqlDbType.VarChar,50,decor),
									DbHelper.MakeInParam("@contact",SqlDbType.VarChar,500,contact),
									DbHelper.MakeInParam("@property",SqlDbType.VarChar,500,property),
									DbHelper.MakeInParam("@prono",SqlDbType.VarChar,500,prono),
									DbHelper.MakeInParam("@propertype",SqlDbType.VarChar,50,propertype),
									DbHelper.MakeInParam("@tel",SqlDbType.VarChar,500,tel),
									DbHelper.MakeInParam("@pricetype",SqlDbType.VarChar,50,pricetype),
									DbHelper.MakeInParam("@wpricetype",SqlDbType.VarChar,50,wpricetype),
									DbHelper.MakeInParam("@tranfees",SqlDbType.VarChar,50,tranfees),
									DbHelper.MakeInParam("@perip",SqlDbType.VarChar,50,perip),
									DbHelper.MakeInParam("@infra",SqlDbType.VarChar,50,infra),
									DbHelper.MakeInParam("@proadm",SqlDbType.VarChar,50,proadm),
									DbHelper.MakeInParam("@proice",SqlDbType.VarChar,50,proice),
									DbHelper.MakeInParam("@proicetype",SqlDbType.VarChar,50,proicetype),
									DbHelper.MakeInParam("@commer",SqlDbType.VarChar,50,commer),
									DbHelper.MakeInParam("@addate",SqlDbType.Int,4,addate),
									DbHelper.MakeInParam("@status",SqlDbType.VarChar,50,status),
									DbHelper.MakeInParam("@mortgage",SqlDbType.VarChar,50,mortgage),
									DbHelper.MakeInParam("@toward",SqlDbType.VarChar,50,toward),
									DbHelper.MakeInParam("@business",SqlDbType.VarChar,50,business),
									DbHelper.MakeInParam("@seehou",SqlDbType.VarChar,50,seehou),
									DbHelper.MakeInParam("@keyloca",SqlDbType.VarChar,50,keyloca),
									DbHelper.MakeInParam("@rentmoney",SqlDbType.Decimal,9,rentmoney),
									DbHelper.MakeInParam("@rentype",SqlDbType.VarChar,50,rentype),
									DbHelper.MakeInParam("@thisno",SqlDbType.VarChar,50,thisno),
									DbHelper.MakeInParam("@pinyin",SqlDbType.VarChar,200,pinyin),
									DbHelper.MakeInParam("@pinyinabb",SqlDbType.VarChar,50,pinyinabb),
									DbHelper.MakeInParam("@detail",SqlDbType.VarChar,1000,detail),
									DbHelper.MakeInParam("@wdetail",SqlDbType.VarChar,1000,wdetail),
									DbHelper.MakeInParam("@bay",SqlDbType.Decimal,9,bay),
									DbHelper.MakeInParam("@intodeep",SqlDbType.Decimal,9,intodeep),
									DbHelper.MakeInParam("@area",SqlDbType.Decimal,9,area),
									DbHelper.MakeInParam("@price",SqlDbType.Decimal,9,price),
									DbHelper.MakeInParam("@wprice",SqlDbType.Decimal,9,wprice),
									DbHelper.MakeInParam("@commiss",SqlDbType.Int,4,commiss),
									DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
									DbHelper.MakeInParam("@payme",SqlDbType.Int,4,payme),
									DbHelper.MakeInParam("@types",SqlDbType.Int,4,types),
									DbHelper.MakeInParam("@floor",SqlDbType.Int,4,floor),
									DbHelper.MakeInParam("@allfloor",SqlDbType.Int,4,allfloor),
									DbHelper.MakeInParam("@recs",SqlDbType.Int,4,recs),
									DbHelper.MakeInParam("@buid",SqlDbType.Int,4,buid),
									DbHelper.MakeInParam("@esid",SqlDbType.Int,4,esid),
									DbHelper.MakeInParam("@scid",SqlDbType.Int,4,scid),
									DbHelper.MakeInParam("@fiid",SqlDbType.Int,4,fiid),
									DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores),
									DbHelper.MakeInParam("@nearby",SqlDbType.Int,4,nearby),
									DbHelper.MakeInParam("@unitprice",SqlDbType.Int,4,unitprice),
									DbHelper.MakeInParam("@sztime",SqlDbType.Int,4,sztime),
									DbHelper.MakeInParam("@city",SqlDbType.Int,4,Strtext.fitoci(fiid)),
									DbHelper.MakeInParam("@soldtime",SqlDbType.DateTime,4,DateTime.Parse(soldtime)),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// Each column is retail_ followed by the field name; @types fills retail_type and
				// @recs fills retail_rec. Every parameter built above appears in this SET list. As
				// a result, each call overwrites all of these columns, and a caller must pass the
				// current value of any field it does not mean to change.
				string sql = "update ["+Utils.prefix+"retail] set [retail_lot]=@lot,[retail_address]=@address,[retail_unit]=@unit,[retail_roomno]=@roomno,[retail_decor]=@decor,[retail_contact]=@contact,[retail_property]=@property,[retail_prono]=@prono,[retail_propertype]=@propertype,[retail_tel]=@tel,[retail_pricetype]=@pricetype,[retail_wpricetype]=@wpricetype,[retail_tranfees]=@tranfees,[retail_infra]=@infra,[retail_proadm]=@proadm,[retail_proice]=@proice,[retail_proicetype]=@proicetype,[retail_commer]=@commer,[retail_status]=@status,[retail_mortgage]=@mortgage,[retail_toward]=@toward,[retail_business]=@business,[retail_seehou]=@seehou,[retail_keyloca]=@keyloca,[retail_rentmoney]=@rentmoney,[retail_rentype]=@rentype,[retail_detail]=@detail,[retail_wdetail]=@wdetail,[retail_bay]=@bay,[retail_area]=@area,[retail_price]=@price,[retail_wprice]=@wprice,[retail_commiss]=@commiss,[retail_userid]=@userid,[retail_payme]=@payme,[retail_type]=@types,[retail_floor]=@floor,[retail_allfloor]=@allfloor,[retail_rec]=@recs,[retail_buid]=@buid,[retail_esid]=@esid,[retail_scid]=@scid,[retail_fiid]=@fiid,[retail_stores]=@stores,[retail_addate]=@addate,[retail_thisno]=@thisno,[retail_pinyin]=@pinyin,[retail_pinyinabb]=@pinyinabb,[retail_nearby]=@nearby,[retail_unitprice]=@unitprice,[retail_title]=@title,[retail_perip]=@perip,[retail_intodeep]=@intodeep,[retail_sztime]=@sztime,[retail_city]=@city,[retail_soldtime]=@soldtime where id=@artid";
				// The table name retail is passed here, in the SQL and in ModiXml, so all three
				// refer to the same table.
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"retail",artid,parms);
				Dataoper.ModiXml("retail",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Differs from the houser history call only in its third argument: 3 instead of 1.
				// The other retail methods below that write history also pass 3.
				DbInsert.Inserthistory("",1,3,artid,Utils.myid);
				return true;
			}
			catch
			{
				// As with houses, a parse error, a database error or a later failure all end here
				// as false.
				return false;
			}
		}

		/// <summary>
		/// Update Commercial House Record
		/// </summary>

		public static bool updateretailid(int types,int licit,int artid)
		{
			try 
			{
				DbParameter[] parms = {
									DbHelper.MakeInParam("@types",SqlDbType.Int,4,types),
									DbHelper.MakeInParam("@licit",SqlDbType.Int,4,licit),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				string sql = "update ["+Utils.prefix+"retail] set [retail_type]=@types,[retail_licit]=@licit where id=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"retail",artid,parms);
				// The whole returned DataTable is serialised again after this two-column change.
				Dataoper.ModiXml("retail",artid.ToString(),Xmloper.ModiXmlStr(dt));
				DbInsert.Inserthistory("",1,3,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// Batch Save Delete User Selling Rent House
		/// </summary>
		public static bool updateretail(int userid)
		{
			try 
			{
				// Retail version of the batch read. It selects rows with retail_userid 0 and
				// retail_type 0 or 3, highest id first, and makes no change in the database.
				string sql = "select * from ["+Utils.prefix+"retail] where [retail_userid]=0 and ([retail_type]=0 or [retail_type]=3) order by [id] desc";
				System.Data.DataSet dt = DbHelper.Getsealist(sql);
				// The retail rows go to ModiXmls with the number 3, where the houser batch passed
				// 1. The same values 3 and 1 also distinguish the two tables in the history calls.
				Dataoper.ModiXmls(dt.Tables[0],"retail",3);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Update Commercial House Record
		/// </summary>
		public static bool converretail(int userid,int artid)
		{
			try 
			{
				// Changes only retail_userid for the row artid. Unlike the full updateretail,
				// stores and the other fields stay as they were.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				string sql = "update ["+Utils.prefix+"retail] set [retail_userid]=@userid where [id]=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"retail",artid,parms);
				Dataoper.ModiXml("retail",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Logged with 3, like every other retail method that writes history.
				DbInsert.Inserthistory("",1,3,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Update Commercial House Record
		/// </summary>
		public static bool refretail(int artid)
		{
			try 
			{
				// Like refhouser, the time comes from Utils.GetDateTime(), is parsed with
				// DateTime.Parse, and is stored only in retail_reftimes.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@reftimes",SqlDbType.DateTime,8,DateTime.Parse(Utils.GetDateTime())),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				string sql = "update ["+Utils.prefix+"retail] set [retail_reftimes]=@reftimes where [id]=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"retail",artid,parms);
				// The refreshed row is serialised under the retail key, so anything that reads
				// that entry sees the new refresh time only after this call.
				Dataoper.ModiXml("retail",artid.ToString(),Xmloper.ModiXmlStr(dt));
				DbInsert.Inserthistory("",1,3,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region administrator

		/// <summary>
		/// 更新管理资料
		/// </summary>
		public static bool updateadm(string username,string password,string myname,string tel,string trumpet,int position,string email,string detail,int state,int task,int permis,int stores,int filmer,int city,int post,int isdis,int artid)
		{
			// Rewrites one admins row in full and logs the change. An exception at any point
			// yields false.
			try 
			{
				// Text fields are VarChar: email and password at 100, detail at 500, the rest at
				// 50. position, state, task, permis, stores, filmer, city, post and isdis are Int,
				// and artid selects the row.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@username",SqlDbType.VarChar,50,username),
									DbHelper.MakeInParam("@password",SqlDbType.VarChar,100,password),
									DbHelper.MakeInParam("@myname",SqlDbType.VarChar,50,myname),
									DbHelper.MakeInParam("@tel",SqlDbType.VarChar,50,tel),
									DbHelper.MakeInParam("@trumpet",SqlDbType.VarChar,50,trumpet),
									DbHelper.MakeInParam("@email",SqlDbType.VarChar,100,email),
									DbHelper.MakeInParam("@detail",SqlDbType.VarChar,500,detail),
									DbHelper.MakeInParam("@position",SqlDbType.Int,4,position),
									DbHelper.MakeInParam("@state",SqlDbType.Int,4,state),
									DbHelper.MakeInParam("@task",SqlDbType.Int,4,task),
									DbHelper.MakeInParam("@permis",SqlDbType.Int,4,permis),
									DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores),
									DbHelper.MakeInParam("@filmer",SqlDbType.Int,4,filmer),
									DbHelper.MakeInParam("@city",SqlDbType.Int,4,city),
									DbHelper.MakeInParam("@post",SqlDbType.Int,4,post),
									DbHelper.MakeInParam("@isdis",SqlDbType.Int,4,isdis),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// All sixteen profile columns, including myadm_username and myadm_password, are
				// written in one statement. A caller changing a single field must supply the
				// current values of the other fifteen.
				string sql = "update ["+Utils.prefix+"admins] set [myadm_username]=@username,[myadm_password]=@password,[myadm_myname]=@myname,[myadm_tel]=@tel,[myadm_trumpet]=@trumpet,[myadm_position]=@position,[myadm_email]=@email,[myadm_detail]=@detail,[myadm_state]=@state,[myadm_task]=@task,[myadm_permis]=@permis,[myadm_stores]=@stores,[myadm_filmer]=@filmer,[myadm_city]=@city,[myadm_post]=@post,[myadm_isdis]=@isdis where id=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"admins",artid,parms);
				Dataoper.ModiXml("admins",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Admin edits are logged with 14 as the third argument, the same value the cktel
				// overload below uses.
				DbInsert.Inserthistory("",1,14,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}



		/// <summary>
		/// Update Record
		/// </summary>
		public static bool updateadm(int cktelhs,int cktelhr,int cktelrs,int cktelrr,int artid)
		{
			try 
			{
				// Four Int values for the cktel columns, and only these are written, so the
				// profile columns set by the other overload stay as they were. The two overloads
				// share a name and are told apart only by their parameter lists.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@cktelhs",SqlDbType.Int,4,cktelhs),
									DbHelper.MakeInParam("@cktelhr",SqlDbType.Int,4,cktelhr),
									DbHelper.MakeInParam("@cktelrs",SqlDbType.Int,4,cktelrs),
									DbHelper.MakeInParam("@cktelrr",SqlDbType.Int,4,cktelrr),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// The SET list covers just the four cktel columns, using the same admins table and
				// the same WHERE id=@artid as the profile edit.
				string sql = "update ["+Utils.prefix+"admins] set [myadm_cktelhs]=@cktelhs,[myadm_cktelhr]=@cktelhr,[myadm_cktelrs]=@cktelrs,[myadm_cktelrr]=@cktelrr where id=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"admins",artid,parms);
				Dataoper.ModiXml("admins",artid.ToString(),Xmloper.ModiXmlStr(dt));
				DbInsert.Inserthistory("",1,14,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}

		#endregion

		#region commen

		/// <summary>
		/// Update Record
		/// </summary>
		public static bool updatecommen(string notes,int house,int types,int artid)
		{
			try 
			{
				// notes is declared VarChar 3000, the widest text in this method. house and types
				// are Int and go to commen_house and commen_type.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@notes",SqlDbType.VarChar,3000,notes),
									DbHelper.MakeInParam("@house",SqlDbType.Int,4,house),
									DbHelper.MakeInParam("@types",SqlDbType.Int,4,types),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// The three columns are replaced together; there is no form of this call that
				// changes only the notes.
				string sql = "update ["+Utils.prefix+"commen] set [commen_notes]=@notes,[commen_house]=@house,[commen_type]=@types where id=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"commen",artid,parms);
				Dataoper.ModiXml("commen",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Logged with 39 as the third argument.
				DbInsert.Inserthistory("",1,39,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region custom

		/// <summary>
		/// Update User Intention Demand Record
		/// </summary>
		public static bool updatecustom(string names,string thisno,string address,string contact,string gender,string age,string workplace,string duty,string corner,string revenue,string family,string objective,string urgency,string payment,string notes,string caddres,string isestate,string isdecor,string protype,string surrou,string source,int area,int aread,int floor,int floord,int unit,int unitd,int price,int state,int retypes,int houtype,int userid,int stores,int film,int city,int artid)
		{
			try 
			{
				// Text fields are VarChar 50, except notes at 1000. The range values come in
				// pairs, area/aread, floor/floord and unit/unitd, each stored in its own Int
				// column. Nothing here checks how the two values of a pair relate to each other.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@names",SqlDbType.VarChar,50,names),
									DbHelper.MakeInParam("@thisno",SqlDbType.VarChar,50,thisno),
									DbHelper.MakeInParam("@address",SqlDbType.VarChar,50,address),
									DbHelper.MakeInParam("@contact",SqlDbType.VarChar,50,contact),
									DbHelper.MakeInParam("@gender",SqlDbType.VarChar,50,gender),
									DbHelper.MakeInParam("@age",SqlDbType.VarChar,50,age),
									DbHelper.MakeInParam("@workplace",SqlDbType.VarChar,50,workplace),
									DbHelper.MakeInParam("@duty",SqlDbType.VarChar,50,duty),
									DbHelper.MakeInParam("@corner",SqlDbType.VarChar,50,corner),
									DbHelper.MakeInParam("@revenue",SqlDbType.VarChar,50,revenue),
									DbHelper.MakeInParam("@family",SqlDbType.VarChar,50,family),
									DbHelper.MakeInParam("@objective",SqlDbType.VarChar,50,objective),
									DbHelper.MakeInParam("@urgency",SqlDbType.VarChar,50,urgency),
									DbHelper.MakeInParam("@payment",SqlDbType.VarChar,50,payment),
									DbHelper.MakeInParam("@notes",SqlDbType.VarChar,1000,notes),
									DbHelper.MakeInParam("@caddres",SqlDbType.VarChar,50,caddres),
									DbHelper.MakeInParam("@isestate",SqlDbType.VarChar,50,isestate),
									DbHelper.MakeInParam("@isdecor",SqlDbType.VarChar,50,isdecor),
									DbHelper.MakeInParam("@protype",SqlDbType.VarChar,50,protype),
									DbHelper.MakeInParam("@surrou",SqlDbType.VarChar,50,surrou),
									DbHelper.MakeInParam("@source",SqlDbType.VarChar,50,source),
									DbHelper.MakeInParam("@area",SqlDbType.Int,4,area),
									DbHelper.MakeInParam("@aread",SqlDbType.Int,4,aread),
									DbHelper.MakeInParam("@floor",SqlDbType.Int,4,floor),
									DbHelper.MakeInParam("@floord",SqlDbType.Int,4,floord),
									DbHelper.MakeInParam("@unit",SqlDbType.Int,4,unit),
									DbHelper.MakeInParam("@unitd",SqlDbType.Int,4,unitd),
									DbHelper.MakeInParam("@price",SqlDbType.Int,4,price),
									DbHelper.MakeInParam("@state",SqlDbType.Int,4,state),
									DbHelper.MakeInParam("@retypes",SqlDbType.Int,4,retypes),
									DbHelper.MakeInParam("@houtype",SqlDbType.Int,4,houtype),
									DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
									DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores),
									DbHelper.MakeInParam("@film",SqlDbType.Int,4,film),
									DbHelper.MakeInParam("@city",SqlDbType.Int,4,city),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// names fills custom_name and every other argument fills the column of its own
				// name, so about three dozen columns are replaced at once. city and stores come
				// from the arguments here. convercustom(userid, artid) instead takes them from
				// Struser.userinfo.
				string sql = "update ["+Utils.prefix+"custom] set [custom_name]=@names,[custom_thisno]=@thisno,[custom_address]=@address,[custom_contact]=@contact,[custom_gender]=@gender,[custom_age]=@age,[custom_workplace]=@workplace,[custom_duty]=@duty,[custom_corner]=@corner,[custom_revenue]=@revenue,[custom_family]=@family,[custom_objective]=@objective,[custom_urgency]=@urgency,[custom_payment]=@payment,[custom_notes]=@notes,[custom_caddres]=@caddres,[custom_isestate]=@isestate,[custom_protype]=@protype,[custom_surrou]=@surrou,[custom_source]=@source,[custom_area]=@area,[custom_aread]=@aread,[custom_floor]=@floor,[custom_floord]=@floord,[custom_unit]=@unit,[custom_unitd]=@unitd,[custom_price]=@price,[custom_state]=@state,[custom_retypes]=@retypes,[custom_houtype]=@houtype,[custom_userid]=@userid,[custom_stores]=@stores,[custom_film]=@film,[custom_city]=@city,[custom_isdecor]=@isdecor where id=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"custom",artid,parms);
				Dataoper.ModiXml("custom",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Customer changes are logged with 5. Every custom method in this file that writes
				// history uses 5.
				DbInsert.Inserthistory("",1,5,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Update User Intention Demand Record
		/// </summary>
		public static bool updatecustom(int types,int artid)
		{
			try 
			{
				// The argument called types is written to custom_state, the same column the full
				// updatecustom fills from its state argument. No type column is changed.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@types",SqlDbType.Int,4,types),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// A one-column update. The other custom columns, including userid, stores and
				// city, keep their values.
				string sql = "update ["+Utils.prefix+"custom] set [custom_state]=@types where id=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"custom",artid,parms);
				Dataoper.ModiXml("custom",artid.ToString(),Xmloper.ModiXmlStr(dt));
				DbInsert.Inserthistory("",1,5,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Update User Intention Demand Record
		/// </summary>
		public static bool convercustom(int userid)
		{
			try 
			{
				// Selects custom rows whose custom_userid is 0 and whose custom_username equals
				// the name Struser.username returns for userid. The name is pasted into the SQL
				// text with each single quote doubled, so ab'c becomes 'ab''c' and stays one
				// string literal. If that name were null, Replace would throw and the method would
				// return false.
				string sql = "select * from ["+Utils.prefix+"custom] where [custom_userid]=0 and [custom_username]='"+Struser.username(userid).Replace("'","''")+"' order by [id] desc";
				// The query text holds no parameters, which is why it goes through Getsealist
				// rather than a parameterised call.
				System.Data.DataSet dt = DbHelper.Getsealist(sql);
				// Matching rows go to ModiXmls with the key custom and 5. The database rows
				// themselves are not reassigned by this method.
				Dataoper.ModiXmls(dt.Tables[0],"custom",5);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Update User Intention Demand Record
		/// </summary>
		public static bool mycustom(int artid)
		{
			try 
			{
				// A single parameter, @today, holds the current time parsed from
				// Utils.GetDateTime(). The SQL below refers to it twice, so custom_folltimes and
				// custom_clicktimes always get the same value.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@today",SqlDbType.DateTime,8,DateTime.Parse(Utils.GetDateTime())),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// Only the two time columns change, and the owner and the other fields stay as
				// they were.
				string sql = "update ["+Utils.prefix+"custom] set [custom_folltimes]=@today,[custom_clicktimes]=@today where [id]=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"custom",artid,parms);
				Dataoper.ModiXml("custom",artid.ToString(),Xmloper.ModiXmlStr(dt));
				DbInsert.Inserthistory("",1,5,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Update User Intention Demand Record
		/// </summary>
		public static bool convercustom(int userid,int artid)
		{
			try 
			{
				// stores, filmer and city are not arguments. They are read from the static
				// Struser.userinfo at call time, so that object must already be filled; if it is
				// null, this line throws and the method returns false. userid comes from the
				// caller and may differ from the user whose userinfo supplies the other three
				// values.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
									DbHelper.MakeInParam("@today",SqlDbType.DateTime,8,DateTime.Parse(Utils.GetDateTime())),
									DbHelper.MakeInParam("@stores",SqlDbType.Int,4,Struser.userinfo.stores),
									DbHelper.MakeInParam("@filmer",SqlDbType.Int,4,Struser.userinfo.filmer),
									DbHelper.MakeInParam("@city",SqlDbType.Int,4,Struser.userinfo.city),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// Reassigns the customer and stamps both time columns with @today in one
				// statement, so the new owner and the time change together. The parameter @filmer
				// is written to the column custom_film.
				string sql = "update ["+Utils.prefix+"custom] set [custom_userid]=@userid,[custom_stores]=@stores,[custom_film]=@filmer,[custom_city]=@city,[custom_folltimes]=@today,[custom_clicktimes]=@today where [id]=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"custom",artid,parms);
				Dataoper.ModiXml("custom",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Logged with 5, like the other customer updates.
				DbInsert.Inserthistory("",1,5,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region stores

		/// <summary>
		/// Update Branch
		/// </summary>
		public static bool updatestores(string names,string address,string tel,string images,string detail,int filmer,int city,int artid)
		{
			try 
			{
				// names, tel, address and images are VarChar 50, and detail is VarChar 2000;
				// filmer and city are Int ids.
				DbParameter[] parms = {DbHelper.MakeInParam("@names",SqlDbType.VarChar,50,names),
									DbHelper.MakeInParam("@tel",SqlDbType.VarChar,50,tel),
									DbHelper.MakeInParam("@address",SqlDbType.VarChar,50,address),
									DbHelper.MakeInParam("@images",SqlDbType.VarChar,50,images),
									DbHelper.MakeInParam("@detail",SqlDbType.VarChar,2000,detail),
									DbHelper.MakeInParam("@filmer",SqlDbType.Int,4,filmer),
									DbHelper.MakeInParam("@city",SqlDbType.Int,4,city),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// The SQL is joined from four literals. Each piece after the first begins with a
				// space or a comma, so the column list keeps its separators after concatenation,
				// for example set followed by a space and then [stores_name].
				string sql = "update ["+Utils.prefix+"stores] set"
					+" [stores_name]=@names,[stores_address]=@address,[stores_tel]=@tel,"
					+" [stores_images]=@images,[stores_detail]=@detail,[stores_filmer]=@filmer"
					+",[stores_city]=@city where id=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"stores",artid,parms);
				Dataoper.ModiXml("stores",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Branch edits are logged with 13.
				DbInsert.Inserthistory("",1,13,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region talent

		/// <summary>
		/// Update Human Resource
		/// </summary>
		public static bool updatetalent(string names,string treat,string gender,string educat,string request,string numbe,int artid)
		{
			try 
			{
				// numbe is text, VarChar 50, and is stored in talent_number. request is the only
				// field that allows 500 characters.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@names",SqlDbType.VarChar,50,names),
									DbHelper.MakeInParam("@treat",SqlDbType.VarChar,50,treat),
									DbHelper.MakeInParam("@gender",SqlDbType.VarChar,50,gender),
									DbHelper.MakeInParam("@educat",SqlDbType.VarChar,50,educat),
									DbHelper.MakeInParam("@request",SqlDbType.VarChar,500,request),
									DbHelper.MakeInParam("@numbe",SqlDbType.VarChar,50,numbe),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// All six columns are replaced, so the talent row ends up holding exactly the
				// arguments passed.
				string sql = "update ["+Utils.prefix+"talent] set [talent_name]=@names,[talent_treat]=@treat,[talent_gender]=@gender,[talent_educat]=@educat,[talent_request]=@request,[talent_number]=@numbe where id=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"talent",artid,parms);
				Dataoper.ModiXml("talent",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Logged with 23.
				DbInsert.Inserthistory("",1,23,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region turnov

		/// <summary>
		/// Update Transaction Statistics
		/// </summary>
		public static bool updateturnov(string thisno,int staff,int film,int stores,int usera,string userahelp,decimal useraratio,int userb,string userbhelp,decimal userbratio,int userc,string userchelp,decimal usercratio,int userd,string userdhelp,decimal userdratio,int usere,string userehelp,decimal usereratio,int pressuser,string types,string trading,string update,int status,int type,string way,string price,string allprice,int house,string haddress,string harea,string ownname,string ownagent,string ownidno,string ownagentidno,string ownadd,string owntel,string ownagentel,decimal ownshouldint,decimal owninterm,decimal ownarrears,int custom,string cusname,string cusagent,string cusidno,string cusagentidno,string cusbirth,string custel,string cusagentel,decimal cusshouldint,decimal cusinterm,decimal cusarrears,int artid)
		{
			try 
			{
				// The parameters fall into groups. Five participants, a to e, each have an Int id,
				// a VarChar 50 help text and a Decimal ratio. Owner fields start with own and
				// customer fields with cus, and each group ends in three Decimal amounts. price
				// and allprice arrive as text and stay VarChar. update is the only parsed value,
				// so unparseable text there returns false before the write.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@thisno",SqlDbType.VarChar,50,thisno),
									DbHelper.MakeInParam("@userahelp",SqlDbType.VarChar,50,userahelp),
									DbHelper.MakeInParam("@userbhelp",SqlDbType.VarChar,50,userbhelp),
									DbHelper.MakeInParam("@userchelp",SqlDbType.VarChar,50,userchelp),
									DbHelper.MakeInParam("@userdhelp",SqlDbType.VarChar,50,userdhelp),
									DbHelper.MakeInParam("@userehelp",SqlDbType.VarChar,50,userehelp),
									DbHelper.MakeInParam("@types",SqlDbType.VarChar,50,types),
									DbHelper.MakeInParam("@trading",SqlDbType.VarChar,50,trading),
									DbHelper.MakeInParam("@way",SqlDbType.VarChar,50,way),
									DbHelper.MakeInParam("@price",SqlDbType.VarChar,50,price),
									DbHelper.MakeInParam("@allprice",SqlDbType.VarChar,50,allprice),
									DbHelper.MakeInParam("@haddress",SqlDbType.VarChar,50,haddress),
									DbHelper.MakeInParam("@harea",SqlDbType.VarChar,50,harea),
									DbHelper.MakeInParam("@ownname",SqlDbType.VarChar,50,ownname),
									DbHelper.MakeInParam("@ownagent",SqlDbType.VarChar,50,ownagent),
									DbHelper.MakeInParam("@ownidno",SqlDbType.VarChar,50,ownidno),
									DbHelper.MakeInParam("@ownagentidno",SqlDbType.VarChar,50,ownagentidno),
									DbHelper.MakeInParam("@ownadd",SqlDbType.VarChar,50,ownadd),
									DbHelper.MakeInParam("@owntel",SqlDbType.VarChar,50,owntel),
									DbHelper.MakeInParam("@ownagentel",SqlDbType.VarChar,50,ownagentel),
									DbHelper.MakeInParam("@ownshouldint",SqlDbType.Decimal,9,ownshouldint),
									DbHelper.MakeInParam("@owninterm",SqlDbType.Decimal,9,owninterm),
									DbHelper.MakeInParam("@ownarrears",SqlDbType.Decimal,9,ownarrears),
									DbHelper.MakeInParam("@cusname",SqlDbType.VarChar,50,cusname),
									DbHelper.MakeInParam("@cusagent",SqlDbType.VarChar,50,cusagent),
									DbHelper.MakeInParam("@cusidno",SqlDbType.VarChar,50,cusidno),
									DbHelper.MakeInParam("@cusagentidno",SqlDbType.VarChar,50,cusagentidno),
									DbHelper.MakeInParam("@cusbirth",SqlDbType.VarChar,50,cusbirth),
									DbHelper.MakeInParam("@custel",SqlDbType.VarChar,50,custel),
									DbHelper.MakeInParam("@cusagentel",SqlDbType.VarChar,50,cusagentel),
									DbHelper.MakeInParam("@cusshouldint",SqlDbType.Decimal,9,cusshouldint),
									DbHelper.MakeInParam("@cusinterm",SqlDbType.Decimal,9,cusinterm),
									DbHelper.MakeInParam("@cusarrears",SqlDbType.Decimal,9,cusarrears),
									DbHelper.MakeInParam("@update",SqlDbType.DateTime,8,DateTime.Parse(update)),
									DbHelper.MakeInParam("@useraratio",SqlDbType.Decimal,9,useraratio),
									DbHelper.MakeInParam("@userbratio",SqlDbType.Decimal,9,userbratio),
									DbHelper.MakeInParam("@usercratio",SqlDbType.Decimal,9,usercratio),
									DbHelper.MakeInParam("@userdratio",SqlDbType.Decimal,9,userdratio),
									DbHelper.MakeInParam("@usereratio",SqlDbType.Decimal,9,usereratio),
									DbHelper.MakeInParam("@staff",SqlDbType.Int,4,staff),
									DbHelper.MakeInParam("@film",SqlDbType.Int,4,film),
									DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores),
									DbHelper.MakeInParam("@usera",SqlDbType.Int,4,usera),
									DbHelper.MakeInParam("@userb",SqlDbType.Int,4,userb),
									DbHelper.MakeInParam("@userc",SqlDbType.Int,4,userc),
									DbHelper.MakeInParam("@userd",SqlDbType.Int,4,userd),
									DbHelper.MakeInParam("@usere",SqlDbType.Int,4,usere),
									DbHelper.MakeInParam("@pressuser",SqlDbType.Int,4,pressuser),
									DbHelper.MakeInParam("@status",SqlDbType.Int,4,status),
									DbHelper.MakeInParam("@type",SqlDbType.Int,4,type),
									DbHelper.MakeInParam("@house",SqlDbType.Int,4,house),
									DbHelper.MakeInParam("@custom",SqlDbType.Int,4,custom),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// Two similar names go to different columns: the string types fills turnov_types,
				// while the int type fills turnov_houtype. The five ratios are stored as passed,
				// and nothing here checks that they sum to any total.
				string sql = "update ["+Utils.prefix+"turnov] set [turnov_thisno]=@thisno,[turnov_staff]=@staff,[turnov_film]=@film,[turnov_stores]=@stores,[turnov_usera]=@usera,[turnov_userahelp]=@userahelp,[turnov_useraratio]=@useraratio,[turnov_userb]=@userb,[turnov_userbhelp]=@userbhelp,[turnov_userbratio]=@userbratio,[turnov_userc]=@userc,[turnov_userchelp]=@userchelp,[turnov_usercratio]=@usercratio,[turnov_userd]=@userd,[turnov_userdhelp]=@userdhelp,[turnov_userdratio]=@userdratio,[turnov_usere]=@usere,[turnov_userehelp]=@userehelp,[turnov_usereratio]=@usereratio,[turnov_pressuser]=@pressuser,[turnov_types]=@types,[turnov_trading]=@trading,[turnov_update]=@update,[turnov_status]=@status,[turnov_houtype]=@type,[turnov_way]=@way,[turnov_price]=@price,[turnov_allprice]=@allprice,[turnov_house]=@house,[turnov_haddress]=@haddress,[turnov_harea]=@harea,[turnov_ownname]=@ownname,[turnov_ownagent]=@ownagent,[turnov_ownidno]=@ownidno,[turnov_ownagentidno]=@ownagentidno,[turnov_ownadd]=@ownadd,[turnov_owntel]=@owntel,[turnov_ownagentel]=@ownagentel,[turnov_ownshouldint]=@ownshouldint,[turnov_owninterm]=@owninterm,[turnov_ownarrears]=@ownarrears,[turnov_custom]=@custom,[turnov_cusname]=@cusname,[turnov_cusagent]=@cusagent,[turnov_cusidno]=@cusidno,[turnov_cusagentidno]=@cusagentidno,[turnov_cusbirth]=@cusbirth,[turnov_custel]=@custel,[turnov_cusagentel]=@cusagentel,[turnov_cusshouldint]=@cusshouldint,[turnov_cusinterm]=@cusinterm,[turnov_cusarrears]=@cusarrears where id=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"turnov",artid,parms);
				Dataoper.ModiXml("turnov",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Transaction edits are logged with 17.
				DbInsert.Inserthistory("",1,17,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region newart

		/// <summary>
		/// Update News
		/// </summary>
		public static bool updatenewart(string title,string Keyword,string Descript,string view,int userid,int types,int artid)
		{
			try 
			{
				// view is bound as NText with size 16000, a different SQL type from the VarChar
				// fields. Keyword is VarChar 100 and Descript is VarChar 200. userid and types are
				// Int.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@title",SqlDbType.VarChar,50,title),
									DbHelper.MakeInParam("@Keyword",SqlDbType.VarChar,100,Keyword),
									DbHelper.MakeInParam("@Descript",SqlDbType.VarChar,200,Descript),
									DbHelper.MakeInParam("@view",SqlDbType.NText,16000,view),
									DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
									DbHelper.MakeInParam("@types",SqlDbType.Int,4,types),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// The table is newart, but its columns carry the news_ prefix. userid is written
				// to news_userid and types to news_type.
				string sql = "update ["+Utils.prefix+"newart] set [news_title]=@title,[news_Keyword]=@Keyword,[news_Descript]=@Descript,[news_view]=@view,[news_userid]=@userid,[news_type]=@types where id=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"newart",artid,parms);
				Dataoper.ModiXml("newart",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// News edits are logged with 12.
				DbInsert.Inserthistory("",1,12,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region config

		/// <summary>
		/// Update Webconfig
		/// </summary>
		public static bool updateconfig(string names,string shorts,string forma,string tel,string fax,string sms,string domain,string email,string Folder,string keyword,string descript,string beian,string upfile,string allow,string workhour,string workminu,string outhour,string outminu,string about,string FTPServer,string FTPUser,string FTPPass,decimal interests,decimal interestw,decimal gjjinters,decimal gjjinterw,int filesize,int visit,int norules,int order,int repeata,int repeatb,int repeatc,int repeatd,int repeate,int repeatf,int reprange,int priva,int privanum,int schangea,int schangeb,int rchangea,int rchangeb,int outime,int imgwidth,int cusfol,int iscus,int cktel,int hscored,int hrcored,int rscored,int rrcored,int artid)
		{
			try 
			{
				// The site settings arrive as one flat list. Text is VarChar: about at 3000,
				// descript at 200, keyword and FTPPass at 100, the rest at 50. interests,
				// interestw, gjjinters and gjjinterw are Decimal, and the remaining switches and
				// limits are Int. artid names the config row to change.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@names",SqlDbType.VarChar,50,names),
									DbHelper.MakeInParam("@shorts",SqlDbType.VarChar,50,shorts),
									DbHelper.MakeInParam("@forma",SqlDbType.VarChar,50,forma),
									DbHelper.MakeInParam("@tel",SqlDbType.VarChar,50,tel),
									DbHelper.MakeInParam("@fax",SqlDbType.VarChar,50,fax),
									DbHelper.MakeInParam("@sms",SqlDbType.VarChar,50,sms),
									DbHelper.MakeInParam("@domain",SqlDbType.VarChar,50,domain),
									DbHelper.MakeInParam("@email",SqlDbType.VarChar,50,email),
									DbHelper.MakeInParam("@Folder",SqlDbType.VarChar,50,Folder),
									DbHelper.MakeInParam("@keyword",SqlDbType.VarChar,100,keyword),
									DbHelper.MakeInParam("@descript",SqlDbType.VarChar,200,descript),
									DbHelper.MakeInParam("@beian",SqlDbType.VarChar,50,beian),
									DbHelper.MakeInParam("@upfile",SqlDbType.VarChar,50,upfile),
									DbHelper.MakeInParam("@allow",SqlDbType.VarChar,50,allow),
									DbHelper.MakeInParam("@workhour",SqlDbType.VarChar,50,workhour),
									DbHelper.MakeInParam("@workminu",SqlDbType.VarChar,50,workminu),
									DbHelper.MakeInParam("@outhour",SqlDbType.VarChar,50,outhour),
									DbHelper.MakeInParam("@outminu",SqlDbType.VarChar,50,outminu),
									DbHelper.MakeInParam("@about",SqlDbType.VarChar,3000,about),
									DbHelper.MakeInParam("@FTPServer",SqlDbType.VarChar,50,FTPServer),
									DbHelper.MakeInParam("@FTPUser",SqlDbType.VarChar,50,FTPUser),
									DbHelper.MakeInParam("@FTPPass",SqlDbType.VarChar,100,FTPPass),
									DbHelper.MakeInParam("@interests",SqlDbType.Decimal,9,interests),
									DbHelper.MakeInParam("@interestw",SqlDbType.Decimal,9,interestw),
									DbHelper.MakeInParam("@gjjinters",SqlDbType.Decimal,9,gjjinters),
									DbHelper.MakeInParam("@gjjinterw",SqlDbType.Decimal,9,gjjinterw),
									DbHelper.MakeInParam("@filesize",SqlDbType.Int,4,filesize),
									DbHelper.MakeInParam("@visit",SqlDbType.Int,4,visit),
									DbHelper.MakeInParam("@norules",SqlDbType.Int,4,norules),
									DbHelper.MakeInParam("@order",SqlDbType.Int,4,order),
									DbHelper.MakeInParam("@repeata",SqlDbType.Int,4,repeata),
									DbHelper.MakeInParam("@repeatb",SqlDbType.Int,4,repeatb),
									DbHelper.MakeInParam("@repeatc",SqlDbType.Int,4,repeatc),
									DbHelper.MakeInParam("@repeatd",SqlDbType.Int,4,repeatd),
									DbHelper.MakeInParam("@repeate",SqlDbType.Int,4,repeate),
									DbHelper.MakeInParam("@repeatf",SqlDbType.Int,4,repeatf),
									DbHelper.MakeInParam("@reprange",SqlDbType.Int,4,reprange),
									DbHelper.MakeInParam("@priva",SqlDbType.Int,4,priva),
									DbHelper.MakeInParam("@privanum",SqlDbType.Int,4,privanum),
									DbHelper.MakeInParam("@schangea",SqlDbType.Int,4,schangea),
									DbHelper.MakeInParam("@schangeb",SqlDbType.Int,4,schangeb),
									DbHelper.MakeInParam("@rchangea",SqlDbType.Int,4,rchangea),
									DbHelper.MakeInParam("@rchangeb",SqlDbType.Int,4,rchangeb),
									DbHelper.MakeInParam("@outime",SqlDbType.Int,4,outime),
									DbHelper.MakeInParam("@imgwidth",SqlDbType.Int,4,imgwidth),
									DbHelper.MakeInParam("@cusfol",SqlDbType.Int,4,cusfol),
									DbHelper.MakeInParam("@iscus",SqlDbType.Int,4,iscus),
									DbHelper.MakeInParam("@cktel",SqlDbType.Int,4,cktel),
									DbHelper.MakeInParam("@hscored",SqlDbType.Int,4,hscored),
									DbHelper.MakeInParam("@hrcored",SqlDbType.Int,4,hrcored),
									DbHelper.MakeInParam("@rscored",SqlDbType.Int,4,rscored),
									DbHelper.MakeInParam("@rrcored",SqlDbType.Int,4,rrcored),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// Built from several string literals. Each literal after the first starts with a
				// space or a comma, so adjacent assignments stay separated, and the last literal
				// adds where id=@artid. site_userset is not in this list; only the two-argument
				// overload below writes it.
				string sql = "update ["+Utils.prefix+"config] set [site_name]=@names,[site_shorts]=@shorts,"
					+" [site_forma]=@forma,[site_tel]=@tel,[site_fax]=@fax,[site_sms]=@sms,"
					+" [site_domain]=@domain,[site_email]=@email,[site_Folder]=@Folder,"
					+" [site_keyword]=@keyword,[site_descript]=@descript,[site_beian]=@beian,"
					+" [site_upfile]=@upfile,[site_allow]=@allow,[site_about]=@about,[site_filesize]=@filesize,[site_visit]=@visit"
					+",[site_norules]=@norules,[site_order]=@order,[site_repeata]=@repeata,[site_repeatb]=@repeatb,[site_repeatc]=@repeatc,[site_repeatd]=@repeatd,[site_repeate]=@repeate,[site_repeatf]=@repeatf,[site_reprange]=@reprange,[site_priva]=@priva,[site_privanum]=@privanum"
					+",[site_schangea]=@schangea,[site_schangeb]=@schangeb,[site_rchangea]=@rchangea,[site_rchangeb]=@rchangeb,[site_interests]=@interests,[site_interestw]=@interestw,[site_gjjinters]=@gjjinters,[site_gjjinterw]=@gjjinterw,[site_outime]=@outime,[site_imgwidth]=@imgwidth,[site_cusfol]=@cusfol,[site_iscus]=@iscus,[site_cktel]=@cktel,[site_hscored]=@hscored,[site_hrcored]=@hrcored,[site_rscored]=@rscored,[site_rrcored]=@rrcored,[site_workhour]=@workhour,[site_workminu]=@workminu,[site_FTPServer]=@FTPServer,[site_FTPUser]=@FTPUser,[site_FTPPass]=@FTPPass,[site_outminu]=@outminu,[site_outhour]=@outhour" 
					+" where id=@artid";
				// ExecuteUpdate receives the key config, and the serialised result is stored under
				// the same key with the row id.
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"config",artid,parms);
				Dataoper.ModiXml("config",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Settings changes are logged with 26.
				DbInsert.Inserthistory("",1,26,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Update Webconfig
		/// </summary>
		public static bool updateconfig(string userset,int artid)
		{
			try 
			{
				// userset goes in as NText with size 16 and replaces the whole site_userset value.
				// Nothing is merged with what the column held before.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@userset",SqlDbType.NText,16,userset),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				string sql = "update ["+Utils.prefix+"config] set [site_userset]=@userset where id=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"config",artid,parms);
				Dataoper.ModiXml("config",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Logged with 26, the same as the full settings edit, so the history arguments do
				// not separate the two kinds of change.
				DbInsert.Inserthistory("",1,26,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region linker

		/// <summary>
		/// Update Page Information
		/// </summary>
		public static bool updatelinker(string title,string address,string image,int type,int artid)
		{
			try 
			{
				// title, address and image are each VarChar 50, and type is an Int. artid selects
				// the linker row.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@title",SqlDbType.VarChar,50,title),
									DbHelper.MakeInParam("@address",SqlDbType.VarChar,50,address),
									DbHelper.MakeInParam("@image",SqlDbType.VarChar,50,image),
									DbHelper.MakeInParam("@type",SqlDbType.Int,4,type),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// Columns use the link_ prefix, and all four are overwritten on every call.
				string sql = "update ["+Utils.prefix+"linker] set [link_title]=@title,[link_address]=@address,[link_image]=@image,[link_type]=@type where id=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"linker",artid,parms);
				Dataoper.ModiXml("linker",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Logged with 24.
				DbInsert.Inserthistory("",1,24,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region cityes

		/// <summary>
		/// Update Regional Information
		/// </summary>
		public static bool updatecityes(string names,string provinces,int list,int lng,int lat,int artid)
		{
			try 
			{
				// lng and lat are Int parameters, so a fractional coordinate has to be converted
				// to an integer before it can be passed. list is also an Int and is stored in
				// city_list.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@names",SqlDbType.VarChar,50,names),
									DbHelper.MakeInParam("@provinces",SqlDbType.VarChar,50,provinces),
									DbHelper.MakeInParam("@list",SqlDbType.Int,4,list),
									DbHelper.MakeInParam("@lng",SqlDbType.Int,4,lng),
									DbHelper.MakeInParam("@lat",SqlDbType.Int,4,lat),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// The table is cityes and the columns use city_. provinces is text, while the
				// three numbers go to Int columns.
				string sql = "update ["+Utils.prefix+"cityes] set [city_name]=@names,[city_provinces]=@provinces,[city_list]=@list,[city_lng]=@lng,[city_lat]=@lat where id=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"cityes",artid,parms);
				Dataoper.ModiXml("cityes",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Region edits are logged with 27.
				DbInsert.Inserthistory("",1,27,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region guests

		/// <summary>
		/// 更新留言资料
		/// </summary>
		public static bool updateguests(int userid,int artid)
		{
			try 
			{
				// The only value changed is guest_hfname, and it receives the Int user id
				// argument.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// No other guests column is written, so the message itself stays as it was.
				string sql = "update ["+Utils.prefix+"guests] set [guest_hfname]=@userid where id=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"guests",artid,parms);
				Dataoper.ModiXml("guests",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Logged with 25.
				DbInsert.Inserthistory("",1,25,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region announ

		/// <summary>
		/// 更新公告资料
		/// </summary>
		public static bool updateannoun(string title,string view,int userid,int types,int artid)
		{
			try 
			{
				// view is VarChar 500 here, while the news body in updatenewart is NText. userid
				// is written to announ_user and types to announ_type.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@title",SqlDbType.VarChar,50,title),
									DbHelper.MakeInParam("@view",SqlDbType.VarChar,500,view),
									DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
									DbHelper.MakeInParam("@types",SqlDbType.Int,4,types),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// Four columns are replaced together for the row artid.
				string sql = "update ["+Utils.prefix+"announ] set [announ_title]=@title,[announ_view]=@view,[announ_type]=@types,[announ_user]=@userid where id=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"announ",artid,parms);
				Dataoper.ModiXml("announ",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Announcement edits are logged with 22.
				DbInsert.Inserthistory("",1,22,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region upfile
		/// <summary>
		/// 更新图片资料
		/// </summary>
		public static bool updatefileart(int module,int userid,int myartid)
		{
			// Keeps its result in a local variable and returns it after the try/catch. The outcome
			// matches the other methods: true unless something throws.
			bool re;
			try 
			{
				// myartid is an int appended straight into the SQL text, so only its decimal
				// digits reach the WHERE clause; for example, 42 gives [upfile_artid]=42. The
				// query selects the upfile rows linked to that id, highest id first.
				string nosql = "select * from ["+Utils.prefix+"upfile] where [upfile_artid]="+myartid+" order by [id] desc";
				// As in the other batch reads, only the first table of the returned DataSet is
				// used.
				System.Data.DataSet dt = DbHelper.Getsealist(nosql);
				// The rows go to Dataoper.ModiXmls with 0 as the last argument. This method makes
				// no change in the database and writes no history row.
				Dataoper.ModiXmls(dt.Tables[0],"upfile",0);
				re=true;
			}
			catch
			{
				re=false;
			}
			// A failure anywhere above, including an empty DataSet with no tables, comes back as
			// false.
			return re;
		}

		/// <summary>
		/// 更新图片资料
		/// </summary>
		public static bool updatefileart(int isdesk,int artid)
		{
			try 
			{
				// Shares its name with the method above, but takes two ints instead of three, so
				// the number of arguments decides which one runs. isdesk goes to upfile_isdesk for
				// the upfile row whose id is artid.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@isdesk",SqlDbType.Int,4,isdesk),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// Only upfile_isdesk changes; the stored file details keep their values.
				string sql = "update ["+Utils.prefix+"upfile] set [upfile_isdesk]=@isdesk where [id]=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"upfile",artid,parms);
				Dataoper.ModiXml("upfile",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// This history call passes 0 as its third argument, the same number the upfile
				// batch read passes to ModiXmls.
				DbInsert.Inserthistory("",1,0,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region esvillage

		/// <summary>
		/// 更新小区资料
		/// </summary>
		public static bool updatestate(string names,string address,string devel,string pronat,string structu,string conarea,string landarea,string setsarea,string far,string density,string green,string sdate,int longi,int lati,string proadm,string proadmcom,string tel,string bus,string Parking,string surrou,string detail,int build,int unit,int holds,int bankass,int Taxguide,int secid,int stores,int filmer,int city,int being,int recs,int dis,int nearby,int artid)
		{
			// The method name says state, but the table it writes is estate, and history uses 9.
			try 
			{
				// Two values are derived rather than passed. @pyabb comes from
				// CHS2PinYin.GetPYabb(names) and @pingyin from CHS2PinYin.Convert(names), so a
				// rename always recomputes both from the new name. longi, lati, build, unit, holds
				// and the other counts and ids are Int. conarea, landarea, setsarea, far, density,
				// green and sdate are VarChar text.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@names",SqlDbType.VarChar,50,names),
									DbHelper.MakeInParam("@address",SqlDbType.VarChar,50,address),
									DbHelper.MakeInParam("@devel",SqlDbType.VarChar,50,devel),
									DbHelper.MakeInParam("@pronat",SqlDbType.VarChar,50,pronat),
									DbHelper.MakeInParam("@structu",SqlDbType.VarChar,50,structu),
									DbHelper.MakeInParam("@conarea",SqlDbType.VarChar,50,conarea),
									DbHelper.MakeInParam("@landarea",SqlDbType.VarChar,50,landarea),
									DbHelper.MakeInParam("@setsarea",SqlDbType.VarChar,50,setsarea),
									DbHelper.MakeInParam("@far",SqlDbType.VarChar,50,far),
									DbHelper.MakeInParam("@density",SqlDbType.VarChar,50,density),
									DbHelper.MakeInParam("@green",SqlDbType.VarChar,50,green),
									DbHelper.MakeInParam("@sdate",SqlDbType.VarChar,50,sdate),
									DbHelper.MakeInParam("@longi",SqlDbType.Int,4,longi),
									DbHelper.MakeInParam("@lati",SqlDbType.Int,4,lati),
									DbHelper.MakeInParam("@proadm",SqlDbType.VarChar,50,proadm),
									DbHelper.MakeInParam("@proadmcom",SqlDbType.VarChar,50,proadmcom),
									DbHelper.MakeInParam("@tel",SqlDbType.VarChar,50,tel),
									DbHelper.MakeInParam("@bus",SqlDbType.VarChar,50,bus),
									DbHelper.MakeInParam("@pyabb",SqlDbType.VarChar,50,CHS2PinYin.GetPYabb(names)),
									DbHelper.MakeInParam("@pingyin",SqlDbType.VarChar,100,CHS2PinYin.Convert(names)),
									DbHelper.MakeInParam("@Parking",SqlDbType.VarChar,200,Parking),
									DbHelper.MakeInParam("@surrou",SqlDbType.VarChar,500,surrou),
									DbHelper.MakeInParam("@detail",SqlDbType.VarChar,1000,detail),
									DbHelper.MakeInParam("@build",SqlDbType.Int,4,build),
									DbHelper.MakeInParam("@unit",SqlDbType.Int,4,unit),
									DbHelper.MakeInParam("@holds",SqlDbType.Int,4,holds),
									DbHelper.MakeInParam("@bankass",SqlDbType.Int,4,bankass),
									DbHelper.MakeInParam("@Taxguide",SqlDbType.Int,4,Taxguide),
									DbHelper.MakeInParam("@secid",SqlDbType.Int,4,secid),
									DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores),
									DbHelper.MakeInParam("@filmer",SqlDbType.Int,4,filmer),
									DbHelper.MakeInParam("@city",SqlDbType.Int,4,city),
									DbHelper.MakeInParam("@being",SqlDbType.Int,4,being),
									DbHelper.MakeInParam("@recs",SqlDbType.Int,4,recs),
									DbHelper.MakeInParam("@dis",SqlDbType.Int,4,dis),
									DbHelper.MakeInParam("@nearby",SqlDbType.Int,4,nearby),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// estate_rec takes @recs, and the two derived fields come last in the SET list as
				// estate_pyabb and estate_pingyin. Every call rewrites all listed columns for the
				// row artid.
				string sql = "update ["+Utils.prefix+"estate] set [estate_name]=@names,[estate_address]=@address,[estate_devel]=@devel,[estate_pronat]=@pronat,[estate_structu]=@structu,[estate_conarea]=@conarea,[estate_landarea]=@landarea,[estate_setsarea]=@setsarea,[estate_far]=@far,[estate_density]=@density,[estate_green]=@green,[estate_sdate]=@sdate,[estate_longi]=@longi,[estate_lati]=@lati,[estate_proadm]=@proadm,[estate_proadmcom]=@proadmcom,[estate_tel]=@tel,[estate_bus]=@bus,[estate_Parking]=@Parking,[estate_surrou]=@surrou,[estate_detail]=@detail,[estate_build]=@build,[estate_unit]=@unit,[estate_holds]=@holds,[estate_bankass]=@bankass,[estate_Taxguide]=@Taxguide,[estate_secid]=@secid,[estate_stores]=@stores,[estate_filmer]=@filmer,[estate_city]=@city,[estate_being]=@being,[estate_rec]=@recs,[estate_dis]=@dis,[estate_nearby]=@nearby,[estate_pyabb]=@pyabb,[estate_pingyin]=@pingyin where [id]=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"estate",artid,parms);
				Dataoper.ModiXml("estate",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Estate edits are logged with 9.
				DbInsert.Inserthistory("",1,9,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region permis

		/// <summary>
		/// 更新权限资料
		/// </summary>
		public static bool updatepermis(string names,int level,int hsmodi,int hsdel,int hsresprice,int hsckadd,int hsckcon,int hscktel,int hsviews,int hrmodi,int hrdel,int hrresprice,int hrckadd,int hrckcon,int hrcktel,int hrviews,int rsmodi,int rsdel,int rsresprice,int rsckadd,int rsckcon,int rscktel,int rsviews,int rrmodi,int rrdel,int rrresprice,int rrckadd,int rrckcon,int rrcktel,int rrviews,int houtrans,int houhas,int hasmodi,int housus,int susmodi,int susdel,int commen,int modirecord,int delimg,int cusmodi,int cusdel,int custrans,int custom,int config,int admins,int adminsmodi,int adminsdel,int announ,int announmodi,int announdel,int estate,int estateadd,int estatemodi,int estatedel,int linker,int linkermodi,int linkerdel,int guests,int guestsmodi,int guestsdel,int stores,int storesmodi,int storesdel,int newsli,int newslimodi,int newslidel,int newart,int newartmodi,int newartdel,int turnov,int turnovmodi,int turnovdel,int task,int upfile,int databackup,int password,int print,int perm,int permadd,int permmodi,int permdel,int taskem,int taskemadd,int taskemmodi,int taskemdel,int summar,int houlic,int talent,int talentmodi,int talentdel,int taskre,int taskredel,int trends,int trendsdel,int disummar,int summarsdel,int templa,int templamodi,int templadel,int city,int citymodi,int citydel,int organi,int organimodi,int organidel,int blackl,int blacklmodi,int blackldel,int sqlot,int cushas,int cusus,int cusin,int filmer,int filmermodi,int filmerdel,int positi,int positimodi,int positidel,int artid)
		{
			try 
			{
				// Every value is an Int flag except names, which is VarChar 50. The flags come in
				// groups. The hs, hr, rs and rr groups each carry modi, del, resprice, ckadd,
				// ckcon, cktel and views. Most other modules have a base, modi and del triple,
				// such as announ, announmodi and announdel. @password is an Int flag like the
				// rest.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@names",SqlDbType.VarChar,50,names),
									DbHelper.MakeInParam("@level",SqlDbType.Int,4,level),
									DbHelper.MakeInParam("@hsmodi",SqlDbType.Int,4,hsmodi),
									DbHelper.MakeInParam("@hsdel",SqlDbType.Int,4,hsdel),
									DbHelper.MakeInParam("@hsresprice",SqlDbType.Int,4,hsresprice),
									DbHelper.MakeInParam("@hsckadd",SqlDbType.Int,4,hsckadd),
									DbHelper.MakeInParam("@hsckcon",SqlDbType.Int,4,hsckcon),
									DbHelper.MakeInParam("@hscktel",SqlDbType.Int,4,hscktel),
									DbHelper.MakeInParam("@hsviews",SqlDbType.Int,4,hsviews),
									DbHelper.MakeInParam("@hrmodi",SqlDbType.Int,4,hrmodi),
									DbHelper.MakeInParam("@hrdel",SqlDbType.Int,4,hrdel),
									DbHelper.MakeInParam("@hrresprice",SqlDbType.Int,4,hrresprice),
									DbHelper.MakeInParam("@hrckadd",SqlDbType.Int,4,hrckadd),
									DbHelper.MakeInParam("@hrckcon",SqlDbType.Int,4,hrckcon),
									DbHelper.MakeInParam("@hrcktel",SqlDbType.Int,4,hrcktel),
									DbHelper.MakeInParam("@hrviews",SqlDbType.Int,4,hrviews),
									DbHelper.MakeInParam("@rsmodi",SqlDbType.Int,4,rsmodi),
									DbHelper.MakeInParam("@rsdel",SqlDbType.Int,4,rsdel),
									DbHelper.MakeInParam("@rsresprice",SqlDbType.Int,4,rsresprice),
									DbHelper.MakeInParam("@rsckadd",SqlDbType.Int,4,rsckadd),
									DbHelper.MakeInParam("@rsckcon",SqlDbType.Int,4,rsckcon),
									DbHelper.MakeInParam("@rscktel",SqlDbType.Int,4,rscktel),
									DbHelper.MakeInParam("@rsviews",SqlDbType.Int,4,rsviews),
									DbHelper.MakeInParam("@rrmodi",SqlDbType.Int,4,rrmodi),
									DbHelper.MakeInParam("@rrdel",SqlDbType.Int,4,rrdel),
									DbHelper.MakeInParam("@rrresprice",SqlDbType.Int,4,rrresprice),
									DbHelper.MakeInParam("@rrckadd",SqlDbType.Int,4,rrckadd),
									DbHelper.MakeInParam("@rrckcon",SqlDbType.Int,4,rrckcon),
									DbHelper.MakeInParam("@rrcktel",SqlDbType.Int,4,rrcktel),
									DbHelper.MakeInParam("@rrviews",SqlDbType.Int,4,rrviews),
									DbHelper.MakeInParam("@houtrans",SqlDbType.Int,4,houtrans),
									DbHelper.MakeInParam("@houhas",SqlDbType.Int,4,houhas),
									DbHelper.MakeInParam("@hasmodi",SqlDbType.Int,4,hasmodi),
									DbHelper.MakeInParam("@housus",SqlDbType.Int,4,housus),
									DbHelper.MakeInParam("@susmodi",SqlDbType.Int,4,susmodi),
									DbHelper.MakeInParam("@susdel",SqlDbType.Int,4,susdel),
									DbHelper.MakeInParam("@commen",SqlDbType.Int,4,commen),
									DbHelper.MakeInParam("@modirecord",SqlDbType.Int,4,modirecord),
									DbHelper.MakeInParam("@delimg",SqlDbType.Int,4,delimg),
									DbHelper.MakeInParam("@cusmodi",SqlDbType.Int,4,cusmodi),
									DbHelper.MakeInParam("@cusdel",SqlDbType.Int,4,cusdel),
									DbHelper.MakeInParam("@custrans",SqlDbType.Int,4,custrans),
									DbHelper.MakeInParam("@custom",SqlDbType.Int,4,custom),
									DbHelper.MakeInParam("@config",SqlDbType.Int,4,config),
									DbHelper.MakeInParam("@admins",SqlDbType.Int,4,admins),
									DbHelper.MakeInParam("@adminsmodi",SqlDbType.Int,4,adminsmodi),
									DbHelper.MakeInParam("@adminsdel",SqlDbType.Int,4,adminsdel),
									DbHelper.MakeInParam("@announ",SqlDbType.Int,4,announ),
									DbHelper.MakeInParam("@announmodi",SqlDbType.Int,4,announmodi),
									DbHelper.MakeInParam("@announdel",SqlDbType.Int,4,announdel),
									DbHelper.MakeInParam("@estate",SqlDbType.Int,4,estate),
									DbHelper.MakeInParam("@estateadd",SqlDbType.Int,4,estateadd),
									DbHelper.MakeInParam("@estatemodi",SqlDbType.Int,4,estatemodi),
									DbHelper.MakeInParam("@estatedel",SqlDbType.Int,4,estatedel),
									DbHelper.MakeInParam("@linker",SqlDbType.Int,4,linker),
									DbHelper.MakeInParam("@linkermodi",SqlDbType.Int,4,linkermodi),
									DbHelper.MakeInParam("@linkerdel",SqlDbType.Int,4,linkerdel),
									DbHelper.MakeInParam("@guests",SqlDbType.Int,4,guests),
									DbHelper.MakeInParam("@guestsmodi",SqlDbType.Int,4,guestsmodi),
									DbHelper.MakeInParam("@guestsdel",SqlDbType.Int,4,guestsdel),
									DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores),
									DbHelper.MakeInParam("@storesmodi",SqlDbType.Int,4,storesmodi),
									DbHelper.MakeInParam("@storesdel",SqlDbType.Int,4,storesdel),
									DbHelper.MakeInParam("@newsli",SqlDbType.Int,4,newsli),
									DbHelper.MakeInParam("@newslimodi",SqlDbType.Int,4,newslimodi),
									DbHelper.MakeInParam("@newslidel",SqlDbType.Int,4,newslidel),
									DbHelper.MakeInParam("@newart",SqlDbType.Int,4,newart),
									DbHelper.MakeInParam("@newartmodi",SqlDbType.Int,4,newartmodi),
									DbHelper.MakeInParam("@newartdel",SqlDbType.Int,4,newartdel),
									DbHelper.MakeInParam("@turnov",SqlDbType.Int,4,turnov),
									DbHelper.MakeInParam("@turnovmodi",SqlDbType.Int,4,turnovmodi),
									DbHelper.MakeInParam("@turnovdel",SqlDbType.Int,4,turnovdel),
									DbHelper.MakeInParam("@task",SqlDbType.Int,4,task),
									DbHelper.MakeInParam("@upfile",SqlDbType.Int,4,upfile),
									DbHelper.MakeInParam("@databackup",SqlDbType.Int,4,databackup),
									DbHelper.MakeInParam("@password",SqlDbType.Int,4,password),
									DbHelper.MakeInParam("@print",SqlDbType.Int,4,print),
									DbHelper.MakeInParam("@perm",SqlDbType.Int,4,perm),
									DbHelper.MakeInParam("@permadd",SqlDbType.Int,4,permadd),
									DbHelper.MakeInParam("@permmodi",SqlDbType.Int,4,permmodi),
									DbHelper.MakeInParam("@permdel",SqlDbType.Int,4,permdel),
									DbHelper.MakeInParam("@taskem",SqlDbType.Int,4,taskem),
									DbHelper.MakeInParam("@taskemadd",SqlDbType.Int,4,taskemadd),
									DbHelper.MakeInParam("@taskemmodi",SqlDbType.Int,4,taskemmodi),
									DbHelper.MakeInParam("@taskemdel",SqlDbType.Int,4,taskemdel),
									DbHelper.MakeInParam("@summar",SqlDbType.Int,4,summar),
									DbHelper.MakeInParam("@houlic",SqlDbType.Int,4,houlic),
									DbHelper.MakeInParam("@talent",SqlDbType.Int,4,talent),
									DbHelper.MakeInParam("@talentmodi",SqlDbType.Int,4,talentmodi),
									DbHelper.MakeInParam("@talentdel",SqlDbType.Int,4,talentdel),
									DbHelper.MakeInParam("@taskre",SqlDbType.Int,4,taskre),
									DbHelper.MakeInParam("@taskredel",SqlDbType.Int,4,taskredel),
									DbHelper.MakeInParam("@trends",SqlDbType.Int,4,trends),
									DbHelper.MakeInParam("@trendsdel",SqlDbType.Int,4,trendsdel),
									DbHelper.MakeInParam("@disummar",SqlDbType.Int,4,disummar),
									DbHelper.MakeInParam("@summarsdel",SqlDbType.Int,4,summarsdel),
									DbHelper.MakeInParam("@templa",SqlDbType.Int,4,templa),
									DbHelper.MakeInParam("@templamodi",SqlDbType.Int,4,templamodi),
									DbHelper.MakeInParam("@templadel",SqlDbType.Int,4,templadel),
									DbHelper.MakeInParam("@city",SqlDbType.Int,4,city),
									DbHelper.MakeInParam("@citymodi",SqlDbType.Int,4,citymodi),
									DbHelper.MakeInParam("@citydel",SqlDbType.Int,4,citydel),
									DbHelper.MakeInParam("@organi",SqlDbType.Int,4,organi),
									DbHelper.MakeInParam("@organimodi",SqlDbType.Int,4,organimodi),
									DbHelper.MakeInParam("@organidel",SqlDbType.Int,4,organidel),
									DbHelper.MakeInParam("@blackl",SqlDbType.Int,4,blackl),
									DbHelper.MakeInParam("@blacklmodi",SqlDbType.Int,4,blacklmodi),
									DbHelper.MakeInParam("@blackldel",SqlDbType.Int,4,blackldel),
									DbHelper.MakeInParam("@sqlot",SqlDbType.Int,4,sqlot),
									DbHelper.MakeInParam("@cushas",SqlDbType.Int,4,cushas),
									DbHelper.MakeInParam("@cusus",SqlDbType.Int,4,cusus),
									DbHelper.MakeInParam("@cusin",SqlDbType.Int,4,cusin),
									DbHelper.MakeInParam("@filmer",SqlDbType.Int,4,filmer),
									DbHelper.MakeInParam("@filmermodi",SqlDbType.Int,4,filmermodi),
									DbHelper.MakeInParam("@filmerdel",SqlDbType.Int,4,filmerdel),
									DbHelper.MakeInParam("@positi",SqlDbType.Int,4,positi),
									DbHelper.MakeInParam("@positimodi",SqlDbType.Int,4,positimodi),
									DbHelper.MakeInParam("@positidel",SqlDbType.Int,4,positidel),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// Each flag maps to permis_ plus its own name, and names goes to permis_name.
				// Because every column here is assigned, no argument can leave its column
				// unchanged. A caller must pass the current value of each permission it does not
				// mean to alter.
				string sql = "update ["+Utils.prefix+"permis] set [permis_name]=@names,[permis_level]=@level,[permis_hsmodi]=@hsmodi,[permis_hsdel]=@hsdel,[permis_hsresprice]=@hsresprice,[permis_hsckadd]=@hsckadd,[permis_hsckcon]=@hsckcon,[permis_hscktel]=@hscktel,[permis_hsviews]=@hsviews,[permis_hrmodi]=@hrmodi,[permis_hrdel]=@hrdel,[permis_hrresprice]=@hrresprice,[permis_hrckadd]=@hrckadd,[permis_hrckcon]=@hrckcon,[permis_hrcktel]=@hrcktel,[permis_hrviews]=@hrviews,[permis_rsmodi]=@rsmodi,[permis_rsdel]=@rsdel,[permis_rsresprice]=@rsresprice,[permis_rsckadd]=@rsckadd,[permis_rsckcon]=@rsckcon,[permis_rscktel]=@rscktel,[permis_rsviews]=@rsviews,[permis_rrmodi]=@rrmodi,[permis_rrdel]=@rrdel,[permis_rrresprice]=@rrresprice,[permis_rrckadd]=@rrckadd,[permis_rrckcon]=@rrckcon,[permis_rrcktel]=@rrcktel,[permis_rrviews]=@rrviews,[permis_houtrans]=@houtrans,[permis_houhas]=@houhas,[permis_hasmodi]=@hasmodi,[permis_housus]=@housus,[permis_susmodi]=@susmodi,[permis_susdel]=@susdel,[permis_commen]=@commen,[permis_modirecord]=@modirecord,[permis_delimg]=@delimg,[permis_cusmodi]=@cusmodi,[permis_cusdel]=@cusdel,[permis_custrans]=@custrans,[permis_custom]=@custom,[permis_config]=@config,[permis_admins]=@admins,[permis_adminsmodi]=@adminsmodi,[permis_adminsdel]=@adminsdel,[permis_announ]=@announ,[permis_announmodi]=@announmodi,[permis_announdel]=@announdel,[permis_estate]=@estate,[permis_estateadd]=@estateadd,[permis_estatemodi]=@estatemodi,[permis_estatedel]=@estatedel,[permis_linker]=@linker,[permis_linkermodi]=@linkermodi,[permis_linkerdel]=@linkerdel,[permis_guests]=@guests,[permis_guestsmodi]=@guestsmodi,[permis_guestsdel]=@guestsdel,[permis_stores]=@stores,[permis_storesmodi]=@storesmodi,[permis_storesdel]=@storesdel,[permis_newsli]=@newsli,[permis_newslimodi]=@newslimodi,[permis_newslidel]=@newslidel,[permis_newart]=@newart,[permis_newartmodi]=@newartmodi,[permis_newartdel]=@newartdel,[permis_turnov]=@turnov,[permis_turnovmodi]=@turnovmodi,[permis_turnovdel]=@turnovdel,[permis_task]=@task,[permis_upfile]=@upfile,[permis_databackup]=@databackup,[permis_password]=@password,[permis_print]=@print,[permis_perm]=@perm,[permis_permadd]=@permadd,[permis_permmodi]=@permmodi,[permis_permdel]=@permdel,[permis_taskem]=@taskem,[permis_taskemadd]=@taskemadd,[permis_taskemmodi]=@taskemmodi,[permis_taskemdel]=@taskemdel,[permis_summar]=@summar,[permis_houlic]=@houlic,[permis_talent]=@talent,[permis_talentmodi]=@talentmodi,[permis_talentdel]=@talentdel,[permis_taskre]=@taskre,[permis_taskredel]=@taskredel,[permis_trends]=@trends,[permis_trendsdel]=@trendsdel,[permis_disummar]=@disummar,[permis_summarsdel]=@summarsdel,[permis_templa]=@templa,[permis_templamodi]=@templamodi,[permis_templadel]=@templadel,[permis_city]=@city,[permis_citymodi]=@citymodi,[permis_citydel]=@citydel,[permis_organi]=@organi,[permis_organimodi]=@organimodi,[permis_organidel]=@organidel,[permis_blackl]=@blackl,[permis_blacklmodi]=@blacklmodi,[permis_blackldel]=@blackldel,[permis_sqlot]=@sqlot,[permis_cushas]=@cushas,[permis_cusus]=@cusus,[permis_cusin]=@cusin,[permis_filmer]=@filmer,[permis_filmermodi]=@filmermodi,[permis_filmerdel]=@filmerdel,[permis_positi]=@positi,[permis_positimodi]=@positimodi,[permis_positidel]=@positidel where [id]=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"permis",artid,parms);
				Dataoper.ModiXml("permis",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Permission edits are logged with 15.
				DbInsert.Inserthistory("",1,15,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region builds

		/// <summary>
		/// 更新楼盘资料
		/// </summary>
		public static bool updatebuilds(string names,string protype,string proice,string proicetype,string propertype,string commer,string toward,string differ,string remar,int units,int allfloor,int commd,int commx,int houd,int houx,int esid,int film,int artid)
		{
			try 
			{
				// remar is the one wide text field, at 3000. commd, commx, houd and houx are Int
				// and are stored as given, with no check between them. esid and film are Int ids.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@names",SqlDbType.VarChar,50,names),
									DbHelper.MakeInParam("@protype",SqlDbType.VarChar,50,protype),
									DbHelper.MakeInParam("@proice",SqlDbType.VarChar,50,proice),
									DbHelper.MakeInParam("@proicetype",SqlDbType.VarChar,50,proicetype),
									DbHelper.MakeInParam("@propertype",SqlDbType.VarChar,50,propertype),
									DbHelper.MakeInParam("@commer",SqlDbType.VarChar,50,commer),
									DbHelper.MakeInParam("@toward",SqlDbType.VarChar,50,toward),
									DbHelper.MakeInParam("@differ",SqlDbType.VarChar,50,differ),
									DbHelper.MakeInParam("@remar",SqlDbType.VarChar,3000,remar),
									DbHelper.MakeInParam("@units",SqlDbType.Int,4,units),
									DbHelper.MakeInParam("@allfloor",SqlDbType.Int,4,allfloor),
									DbHelper.MakeInParam("@commd",SqlDbType.Int,4,commd),
									DbHelper.MakeInParam("@commx",SqlDbType.Int,4,commx),
									DbHelper.MakeInParam("@houd",SqlDbType.Int,4,houd),
									DbHelper.MakeInParam("@houx",SqlDbType.Int,4,houx),
									DbHelper.MakeInParam("@esid",SqlDbType.Int,4,esid),
									DbHelper.MakeInParam("@film",SqlDbType.Int,4,film),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// Columns use the build_ prefix, and esid and film go to build_esid and
				// build_film. All listed columns are overwritten for the row artid.
				string sql = "update ["+Utils.prefix+"builds] set [build_name]=@names,[build_protype]=@protype,[build_proice]=@proice,[build_proicetype]=@proicetype,[build_propertype]=@propertype,[build_toward]=@toward,[build_differ]=@differ,[build_remar]=@remar,[build_units]=@units,[build_allfloor]=@allfloor,[build_commer]=@commer,[build_commd]=@commd,[build_commx]=@commx,[build_houd]=@houd,[build_houx]=@houx,[build_esid]=@esid,[build_film]=@film where [id]=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"builds",artid,parms);
				Dataoper.ModiXml("builds",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Building edits are logged with 10.
				DbInsert.Inserthistory("",1,10,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region summar

		/// <summary>
		/// 更新会话资料
		/// </summary>
		public static bool updatesummar(string title,string content,string commenta,string commentb,int userid,int comusera,int comuserb,int stores,int filmer,int artid)
		{
			try 
			{
				// content is VarChar 3000 and commenta and commentb are 1000 each. userid,
				// comusera, comuserb, stores and filmer are Int ids.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@title",SqlDbType.VarChar,50,title),
									DbHelper.MakeInParam("@content",SqlDbType.VarChar,3000,content),
									DbHelper.MakeInParam("@commenta",SqlDbType.VarChar,1000,commenta),
									DbHelper.MakeInParam("@commentb",SqlDbType.VarChar,1000,commentb),
									DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
									DbHelper.MakeInParam("@comusera",SqlDbType.Int,4,comusera),
									DbHelper.MakeInParam("@comuserb",SqlDbType.Int,4,comuserb),
									DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores),
									DbHelper.MakeInParam("@filmer",SqlDbType.Int,4,filmer),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// All nine content and id columns are rewritten together for the row artid.
				string sql = "update ["+Utils.prefix+"summar] set [summar_title]=@title,[summar_content]=@content,[summar_commenta]=@commenta,[summar_commentb]=@commentb,[summar_userid]=@userid,[summar_comusera]=@comusera,[summar_comuserb]=@comuserb,[summar_stores]=@stores,[summar_filmer]=@filmer where [id]=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"summar",artid,parms);
				Dataoper.ModiXml("summar",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Logged with 21.
				DbInsert.Inserthistory("",1,21,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region sectio

		/// <summary>
		/// Update Plate Information
		/// </summary>
		public static bool updatesectio(string names,string address,int sort,int stores,int filmid,int city,int userid,int artid)
		{
			try 
			{
				// The table is named sectio but the columns are section_. filmid goes to
				// section_filmid and sort to section_sort.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@names",SqlDbType.VarChar,50,names),
									DbHelper.MakeInParam("@address",SqlDbType.VarChar,50,address),
									DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
									DbHelper.MakeInParam("@sort",SqlDbType.Int,4,sort),
									DbHelper.MakeInParam("@stores",SqlDbType.Int,4,stores),
									DbHelper.MakeInParam("@filmid",SqlDbType.Int,4,filmid),
									DbHelper.MakeInParam("@city",SqlDbType.Int,4,city),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// Seven columns are replaced, including section_userid, so the user recorded on
				// the row follows the userid argument.
				string sql = "update ["+Utils.prefix+"sectio] set [section_name]=@names,[section_address]=@address,[section_userid]=@userid,[section_sort]=@sort,[section_stores]=@stores,[section_filmid]=@filmid,[section_city]=@city where [id]=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"sectio",artid,parms);
				Dataoper.ModiXml("sectio",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Logged with 8.
				DbInsert.Inserthistory("",1,8,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region taskem

		/// <summary>
		/// 更新任务资料
		/// </summary>
		public static bool updatetaskem(string names,int addhousedate,int addhouse,int houserange,int housepun,int housenumber,int housepunum,int comhousedate,int comhouse,int comrange,int compun,int comnumber,int compunum,int addcustomdate,int addcustom,int customrange,int custompun,int customnumber,int custompunum,int folcustomdate,int folcustom,int filcustomrange,int folcustompun,int folnumber,int folcustompunum,int artid)
		{
			try 
			{
				// Apart from names, every value is an Int. The values form four groups of six, led
				// by addhouse, comhouse, addcustom and folcustom. Each group has a date, its base
				// value, a range, a pun value, a number and a punum value.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@names",SqlDbType.VarChar,50,names),
									DbHelper.MakeInParam("@addhousedate",SqlDbType.Int,4,addhousedate),
									DbHelper.MakeInParam("@addhouse",SqlDbType.Int,4,addhouse),
									DbHelper.MakeInParam("@houserange",SqlDbType.Int,4,houserange),
									DbHelper.MakeInParam("@housepun",SqlDbType.Int,4,housepun),
									DbHelper.MakeInParam("@housenumber",SqlDbType.Int,4,housenumber),
									DbHelper.MakeInParam("@housepunum",SqlDbType.Int,4,housepunum),
									DbHelper.MakeInParam("@comhousedate",SqlDbType.Int,4,comhousedate),
									DbHelper.MakeInParam("@comhouse",SqlDbType.Int,4,comhouse),
									DbHelper.MakeInParam("@comrange",SqlDbType.Int,4,comrange),
									DbHelper.MakeInParam("@compun",SqlDbType.Int,4,compun),
									DbHelper.MakeInParam("@comnumber",SqlDbType.Int,4,comnumber),
									DbHelper.MakeInParam("@compunum",SqlDbType.Int,4,compunum),
									DbHelper.MakeInParam("@addcustomdate",SqlDbType.Int,4,addcustomdate),
									DbHelper.MakeInParam("@addcustom",SqlDbType.Int,4,addcustom),
									DbHelper.MakeInParam("@customrange",SqlDbType.Int,4,customrange),
									DbHelper.MakeInParam("@custompun",SqlDbType.Int,4,custompun),
									DbHelper.MakeInParam("@customnumber",SqlDbType.Int,4,customnumber),
									DbHelper.MakeInParam("@custompunum",SqlDbType.Int,4,custompunum),
									DbHelper.MakeInParam("@folcustomdate",SqlDbType.Int,4,folcustomdate),
									DbHelper.MakeInParam("@folcustom",SqlDbType.Int,4,folcustom),
									DbHelper.MakeInParam("@filcustomrange",SqlDbType.Int,4,filcustomrange),
									DbHelper.MakeInParam("@folcustompun",SqlDbType.Int,4,folcustompun),
									DbHelper.MakeInParam("@folnumber",SqlDbType.Int,4,folnumber),
									DbHelper.MakeInParam("@folcustompunum",SqlDbType.Int,4,folcustompunum),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// Column names repeat the argument names after taskem_, including filcustomrange.
				// The date columns for the com and fol groups come at the end of the SET list.
				string sql = "update ["+Utils.prefix+"taskem] set [taskem_name]=@names,[taskem_addhousedate]=@addhousedate,[taskem_addhouse]=@addhouse,[taskem_houserange]=@houserange,[taskem_housepun]=@housepun,[taskem_housenumber]=@housenumber,[taskem_housepunum]=@housepunum,[taskem_comhouse]=@comhouse,[taskem_comrange]=@comrange,[taskem_compun]=@compun,[taskem_comnumber]=@comnumber,[taskem_compunum]=@compunum,[taskem_addcustomdate]=@addcustomdate,[taskem_addcustom]=@addcustom,[taskem_customrange]=@customrange,[taskem_custompun]=@custompun,[taskem_customnumber]=@customnumber,[taskem_custompunum]=@custompunum,[taskem_folcustom]=@folcustom,[taskem_folcustompun]=@folcustompun,[taskem_folnumber]=@folnumber,[taskem_folcustompunum]=@folcustompunum,[taskem_comhousedate]=@comhousedate,[taskem_folcustomdate]=@folcustomdate,[taskem_filcustomrange]=@filcustomrange where [id]=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"taskem",artid,parms);
				Dataoper.ModiXml("taskem",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Logged with 16.
				DbInsert.Inserthistory("",1,16,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region trends

		/// <summary>
		/// 更新回收日志资料
		/// </summary>
		public static void updatetrends(int userid)
		{
			// There is no try/catch here, so unlike every other method, exceptions reach the
			// caller. The current time is parsed from Utils.GetDateTime() and then joined into the
			// SQL text, which calls DateTime.ToString in the current culture, inside quotes.
			// userid appears as plain digits. Only rows whose trends_backtime equals that exact
			// value are selected.
			string nosql = "select * from ["+Utils.prefix+"trends] where [trends_userid]="+userid+" and [trends_backtime]='"+DateTime.Parse(Utils.GetDateTime())+"' order by [id] desc";
			System.Data.DataSet dt = DbHelper.Getsealist(nosql);
			// The selected rows go to Dataoper.ModiXmls with the key trends and 20. No UPDATE runs
			// and no history row is written.
			Dataoper.ModiXmls(dt.Tables[0],"trends",20);
		}
		#endregion

		#region filmer

		/// <summary>
		/// Update Branch Film Information
		/// </summary>
		public static bool updatefilmer(string names,int city,int artid)
		{
			try 
			{
				// names is VarChar 50 and city is an Int id. The table is filmer, but its columns
				// use the film_ prefix.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@names",SqlDbType.VarChar,50,names),
									DbHelper.MakeInParam("@city",SqlDbType.Int,4,city),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// Both columns are replaced on every call.
				string sql = "update ["+Utils.prefix+"filmer] set [film_name]=@names,[film_city]=@city where [id]=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"filmer",artid,parms);
				Dataoper.ModiXml("filmer",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Logged with 7.
				DbInsert.Inserthistory("",1,7,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region newsli

		/// <summary>
		/// 更新新闻类别资料
		/// </summary>
		public static bool updatenewsli(string names,string Keyword,string Descript,int userid,int artid)
		{
			try 
			{
				// Keyword is VarChar 50 here but 100 in updatenewart. Descript is 200 in both.
				// userid is written to newsli_userid.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@names",SqlDbType.VarChar,50,names),
									DbHelper.MakeInParam("@Keyword",SqlDbType.VarChar,50,Keyword),
									DbHelper.MakeInParam("@Descript",SqlDbType.VarChar,200,Descript),
									DbHelper.MakeInParam("@userid",SqlDbType.Int,4,userid),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// The four columns are replaced together for the row artid.
				string sql = "update ["+Utils.prefix+"newsli] set [newsli_name]=@names,[newsli_keyword]=@Keyword,[newsli_descript]=@Descript,[newsli_userid]=@userid where [id]=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"newsli",artid,parms);
				Dataoper.ModiXml("newsli",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Logged with 11.
				DbInsert.Inserthistory("",1,11,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion
		
		#region blackl
		/// <summary>
		/// 更新黑名单资料
		/// </summary>
		public static bool updateblackl(string name,string tel,string tel2,string place,int artid)
		{
			try 
			{
				// name, tel, tel2 and place are each VarChar 50. Both phone fields are replaced on
				// every call, so leaving tel2 as it was means passing its current value back in.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@name",SqlDbType.VarChar,50,name),
									DbHelper.MakeInParam("@tel",SqlDbType.VarChar,50,tel),
									DbHelper.MakeInParam("@tel2",SqlDbType.VarChar,50,tel2),
									DbHelper.MakeInParam("@place",SqlDbType.VarChar,50,place),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// Columns use the blackl_ prefix.
				string sql = "update ["+Utils.prefix+"blackl] set [blackl_name]=@name,[blackl_tel]=@tel,[blackl_tel2]=@tel2,[blackl_place]=@place where [id]=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"blackl",artid,parms);
				Dataoper.ModiXml("blackl",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Logged with 29.
				DbInsert.Inserthistory("",1,29,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region organi

		/// <summary>
		/// 更新职位资料
		/// </summary>
		public static bool updateorgani(string position,string duties,int level,int artid)
		{
			try 
			{
				// position is text for organi_position, duties allows 1000 characters, and level
				// is an Int.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@position",SqlDbType.VarChar,50,position),
									DbHelper.MakeInParam("@duties",SqlDbType.VarChar,1000,duties),
									DbHelper.MakeInParam("@level",SqlDbType.Int,4,level),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// Three columns are replaced for the row artid.
				string sql = "update ["+Utils.prefix+"organi] set [organi_position]=@position,[organi_duties]=@duties,[organi_level]=@level where [id]=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"organi",artid,parms);
				Dataoper.ModiXml("organi",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Logged with 28.
				DbInsert.Inserthistory("",1,28,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region positi

		/// <summary>
		/// 更新职位资料
		/// </summary>
		public static bool updatepositi(string names,string duties,int organi,int level,int artid)
		{
			try 
			{
				// The table is positi, but its columns use the position_ prefix. organi is the Int
				// id stored in position_organi. duties allows 1000 characters, as in updateorgani.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@names",SqlDbType.VarChar,50,names),
									DbHelper.MakeInParam("@duties",SqlDbType.VarChar,1000,duties),
									DbHelper.MakeInParam("@organi",SqlDbType.Int,4,organi),
									DbHelper.MakeInParam("@level",SqlDbType.Int,4,level),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// All four columns are replaced together.
				string sql = "update ["+Utils.prefix+"positi] set [position_name]=@names,[position_duties]=@duties,[position_organi]=@organi,[position_level]=@level where [id]=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"positi",artid,parms);
				Dataoper.ModiXml("positi",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Logged with 33.
				DbInsert.Inserthistory("",1,33,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region relhou

		/// <summary>
		/// 更新相关配置资料
		/// </summary>
		public static bool updaterelhou(string name,string module,string city,string quyu,string quyustr,string shangq,string shangqstr,string logadd,string regadd,string uphsadd,string uphradd,string uprsadd,string uprradd,int iscomm,int limit,int artid)
		{
			try 
			{
				// city is text here, VarChar 50, rather than the Int id most other tables use.
				// quyu and shangq each have a matching str field. The six address fields, from
				// logadd through uprradd, each allow 200 characters. iscomm and limit are Int.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@name",SqlDbType.VarChar,50,name),
									DbHelper.MakeInParam("@module",SqlDbType.VarChar,50,module),
									DbHelper.MakeInParam("@city",SqlDbType.VarChar,50,city),
									DbHelper.MakeInParam("@quyu",SqlDbType.VarChar,50,quyu),
									DbHelper.MakeInParam("@quyustr",SqlDbType.VarChar,50,quyustr),
									DbHelper.MakeInParam("@shangq",SqlDbType.VarChar,50,shangq),
									DbHelper.MakeInParam("@shangqstr",SqlDbType.VarChar,50,shangqstr),
									DbHelper.MakeInParam("@logadd",SqlDbType.VarChar,200,logadd),
									DbHelper.MakeInParam("@regadd",SqlDbType.VarChar,200,regadd),
									DbHelper.MakeInParam("@uphsadd",SqlDbType.VarChar,200,uphsadd),
									DbHelper.MakeInParam("@uphradd",SqlDbType.VarChar,200,uphradd),
									DbHelper.MakeInParam("@uprsadd",SqlDbType.VarChar,200,uprsadd),
									DbHelper.MakeInParam("@uprradd",SqlDbType.VarChar,200,uprradd),
									DbHelper.MakeInParam("@iscomm",SqlDbType.Int,4,iscomm),
									DbHelper.MakeInParam("@limit",SqlDbType.Int,4,limit),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};
				// Every relhou column listed is replaced in one statement, using the same names as
				// the parameters after relhou_.
				string sql = "update ["+Utils.prefix+"relhou] set [relhou_name]=@name,[relhou_module]=@module,[relhou_city]=@city,[relhou_quyu]=@quyu,[relhou_quyustr]=@quyustr,[relhou_shangq]=@shangq,[relhou_shangqstr]=@shangqstr,[relhou_logadd]=@logadd,[relhou_regadd]=@regadd,[relhou_uphsadd]=@uphsadd,[relhou_uphradd]=@uphradd,[relhou_uprsadd]=@uprsadd,[relhou_uprradd]=@uprradd,[relhou_iscomm]=@iscomm,[relhou_limit]=@limit where [id]=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"relhou",artid,parms);
				Dataoper.ModiXml("relhou",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Logged with 43.
				DbInsert.Inserthistory("",1,43,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}

		#endregion

		#region sofang

		/// <summary>
		/// 更新搜房资料
		/// </summary>
		public static bool updatesofang(string name,string module,string domain,int iscomm,int artid)
		{
			try 
			{
				// domain allows 100 characters, name and module 50 each, and iscomm is an Int.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@name",SqlDbType.VarChar,50,name),
									DbHelper.MakeInParam("@module",SqlDbType.VarChar,50,module),
									DbHelper.MakeInParam("@domain",SqlDbType.VarChar,100,domain),
									DbHelper.MakeInParam("@iscomm",SqlDbType.Int,4,iscomm),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};
				// The four sofang columns are overwritten for the row artid.
				string sql = "update ["+Utils.prefix+"sofang] set [sofang_name]=@name,[sofang_module]=@module,[sofang_domain]=@domain,[sofang_iscomm]=@iscomm where [id]=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"sofang",artid,parms);
				Dataoper.ModiXml("sofang",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Logged with 44.
				DbInsert.Inserthistory("",1,44,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}

		#endregion

		#region templa

		/// <summary>
		/// 更新模版资料
		/// </summary>
		public static bool updatetempla(string names,string paths,int isdefa,int artid)
		{
			try 
			{
				// isdefa is written as given. Nothing here clears the same flag on other templa
				// rows, so several rows can hold it unless callers reset the others.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@names",SqlDbType.VarChar,50,names),
									DbHelper.MakeInParam("@paths",SqlDbType.VarChar,50,paths),
									DbHelper.MakeInParam("@isdefa",SqlDbType.Int,4,isdefa),
									DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)};

				// names and paths are VarChar 50 and go to templa_name and templa_paths.
				string sql = "update ["+Utils.prefix+"templa] set [templa_name]=@names,[templa_paths]=@paths,[templa_isdefa]=@isdefa where [id]=@artid";
				System.Data.DataTable dt = DbHelper.ExecuteUpdate(sql,"templa",artid,parms);
				Dataoper.ModiXml("templa",artid.ToString(),Xmloper.ModiXmlStr(dt));
				// Template edits are logged with 18.
				DbInsert.Inserthistory("",1,18,artid,Utils.myid);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion
	
		/// <summary>
		/// 设置会话已读
		/// </summary>
		public static void updatechatre(string sendout,string receive)
		{
			// Void, with an empty catch, so a failure leaves no trace for the caller. No
			// serialisation or history step follows, unlike the record updates above.
			try
			{
				// sendout and receive are VarChar 50, bound as parameters and matched exactly in
				// the WHERE clause.
				DbParameter[] parms = {
									DbHelper.MakeInParam("@sendout",SqlDbType.VarChar,50,sendout),
									DbHelper.MakeInParam("@receive",SqlDbType.VarChar,50,receive)};

				// Sets chatre_ischk to 1 on every chatre row from sendout to receive that still
				// has 0. Rows already at 1 are excluded, so a repeat call changes nothing.
				// Direction matters: rows sent the other way between the same two names are
				// untouched.
				string sql="update ["+Utils.prefix+"chatre] set [chatre_ischk]=1 where [chatre_sendout]=@sendout and [chatre_receive]=@receive and [chatre_ischk]=0";
				// ExecuteNonQuery returns no DataTable, which is why nothing is passed on to the
				// serialising step.
				DbHelper.ExecuteNonQuery(sql,parms);
			}
			catch
			{
			}
		}

		/// <summary>
		/// 设置群组已读
		/// </summary>
		public static void updatechatres(DataTable XinTable,string receive)
		{
			// Void, with an empty catch, so the caller cannot tell whether any row was changed.
			try
			{
				// Each row of XinTable gets its own UPDATE. There is no transaction here: if the
				// third row fails, the first two stay updated, the rest are skipped, and the error
				// is swallowed.
				foreach (DataRow dr in XinTable.Rows)
				{
					// The new massuser value is the row's chatre_massuser text with receive and a
					// comma appended; for example, a,b, plus c gives a,b,c,. The old value comes
					// from XinTable, not a fresh read, and nothing checks whether receive is
					// already listed, so a second call adds c again. A DBNull massuser gives just
					// c, and a DBNull id makes Convert.ToInt32 throw.
					DbParameter[] parms = {
										DbHelper.MakeInParam("@massuser",SqlDbType.VarChar,8000,dr["chatre_massuser"].ToString()+receive+","),
										DbHelper.MakeInParam("@id",SqlDbType.Int,4,Convert.ToInt32(dr["id"]))};
					// The row is found by id alone, so XinTable must contain both the
					// chatre_massuser and id columns. Otherwise the indexer throws and the loop
					// stops.
					string sql = "update ["+Utils.prefix+"chatre] set [chatre_massuser]=@massuser where [id]=@id";
					// Each statement runs on its own, and rows already processed keep their new
					// value whatever happens later in the loop.
					DbHelper.ExecuteNonQuery(sql,parms);
				}
			}
			catch
			{
			}
		}
	}
}
