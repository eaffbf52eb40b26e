/*
 * Deletes a record of the current module together with the data hanging off it, keeping the
 * database, the XML cache and the history log in step. Delall is the entry point: it picks a
 * branch by Utils.Module and the matching strperm flag, and returns false without deleting when
 * the record lies outside the user's scope or is still referenced. Otherwise it clears dependants
 * such as comments, follow-ups, progress rows, buildings or news articles, then calls Delrow.
 * Delrow removes execution rows, pictures, the record, its cache node, and logs history under
 * Utils.Module. That module is shared state: Delnews switches it for the duration of its loop.
 */
using System;
using System.Data;
using System.Data.Common;
using Qualevel.Data;
using Qualevel.Common;
namespace Qualevel.Data
{
	/// <summary>
	/// Child deletes follow one pattern: each cached row's node is removed and logged with that
	/// child table's module number, then one parameterised DB delete clears the rows.
	/// </summary>
	public class DbDelete
	{
		// Built only when a picture is deleted, inside FilePicDelete's try: with no FTP server set the
		// address is no valid URI, and building it with the object would stop every delete.
		clsFTP ftp{get{return new clsFTP(new Uri("ftp://"+Struser.Config.FTPServer+Struser.Config.Folder+Struser.Config.upfile),Struser.Config.FTPUser,Struser.Config.FTPPass);}}

		/// <summary>
		/// Any failure in building the address or deleting the file is swallowed. A missing file or
		/// an unreachable server therefore still lets the upfile row and cache node go.
		/// </summary>
		private void FilePicDelete(string path) //删除指定文件夹图片
		{
			try
			{
				ftp.DeleteFile(path);
			}
			catch
			{
			}
		}
		/// <summary>
		/// artid here is the picture's own id, not the article's. Without a cached row nothing is
		/// deleted, not even in the database. The FTP file goes first because its name is read from
		/// that row.
		/// </summary>
		public void Delfiles(int artid)//根据列表id号删除图片
		{
			DbParameter[] paras={
									 DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)
								 };
			DataTable files1= Xmldata.XmlTable("upfile","[id]="+artid);
			if(files1.Rows.Count>0)
			{
				DataRowView Dr1=files1.DefaultView[0];
				FilePicDelete(Dr1["upfile_dataname"].ToString());
				DbHelper.RowDeleting("delete from ["+Utils.prefix+"upfile] where [id]=@artid",paras);
				Dataoper.DelXml("upfile",artid.ToString());
				// Logged under module 0, which tablename maps to upfile.
				DbInsert.Inserthistory("",2,0,artid,Utils.myid);
			}
		}
		/// <summary>
		/// Only pictures whose upfile_Module equals the current Utils.Module are matched, so the
		/// same artid under another module keeps its pictures.
		/// </summary>
		public void DelallFile(int artid)//删除该文章所有图片
		{
			DataTable files= Xmldata.XmlTable("upfile","[upfile_artid]="+artid+" and [upfile_Module]="+Utils.Module);
			foreach(DataRow Dr in files.Rows)
			{
				Delfiles(Utils.Maths(Dr["id"].ToString()));
			}
		}
		/// <summary>
		/// Runs from Delrow for every record. The history entries use 42, the modire module in
		/// tablename.
		/// </summary>
		private void Delmodire(int artid)//删除执行表，文章评论删除时执行
		{
			DbParameter[] paras={
									 DbHelper.MakeInParam("@Module",SqlDbType.Int,4,Utils.Module),
									 DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)
								 };

			foreach(DataRow Dr in Xmldata.XmlTable("modire","[modire_module]="+Utils.Module+" and [modire_artid]="+artid).Rows)
			{
				Dataoper.DelXml("modire",Dr["id"].ToString());
				DbInsert.Inserthistory("",2,42,int.Parse(Dr["id"].ToString()),Utils.myid);
			}
			DbHelper.RowDeleting("delete from ["+Utils.prefix+"modire] where [modire_module]=@Module and [modire_artid]=@artid",paras);
		}
		/// <summary>
		/// Delall passes types 0 for all four listing modules. Cached rows are logged as module 39
		/// before the single DB delete.
		/// </summary>
		private void Delcommen(int types,int artid)//删除文章评论
		{
			DbParameter[] paras={
									 DbHelper.MakeInParam("@types",SqlDbType.Int,4,types),
									 DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)
								 };

			foreach(DataRow Dr in Xmldata.XmlTable("commen","[commen_type]="+types+" and [commen_house]="+artid).Rows)
			{
				Dataoper.DelXml("commen",Dr["id"].ToString());
				DbInsert.Inserthistory("",2,39,int.Parse(Dr["id"].ToString()),Utils.myid);
			}
			DbHelper.RowDeleting("delete from ["+Utils.prefix+"commen] where [commen_type]=@types and [commen_house]=@artid",paras);
		}
		/// <summary>
		/// Used only for customers, modules 5 and 6; logged as module 40.
		/// </summary>
		private void Delfollow(int artid)//删除客户跟踪
		{
			DbParameter[] paras={
									 DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)
								 };
			
			foreach(DataRow Dr in Xmldata.XmlTable("follow","[follow_viewid]="+artid).Rows)
			{
				Dataoper.DelXml("follow",Dr["id"].ToString());
				DbInsert.Inserthistory("",2,40,int.Parse(Dr["id"].ToString()),Utils.myid);
			}
			DbHelper.RowDeleting("delete from ["+Utils.prefix+"follow] where [follow_viewid]=@artid",paras);
		}
		/// <summary>
		/// Used only for contracts, module 17; logged as module 41.
		/// </summary>
		private void Delprogre(int artid)//删除成交进度
		{
			DbParameter[] paras={
									 DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)
								 };
			
			foreach(DataRow Dr in Xmldata.XmlTable("progre","[progre_turnov]="+artid).Rows)
			{
				Dataoper.DelXml("progre",Dr["id"].ToString());
				DbInsert.Inserthistory("",2,41,int.Parse(Dr["id"].ToString()),Utils.myid);
			}
			DbHelper.RowDeleting("delete from ["+Utils.prefix+"progre] where [progre_turnov]=@artid",paras);
		}
		/// <summary>
		/// Example: deleting category 7 with two articles runs Delrow("newart", id) twice under
		/// module 12. Their execution rows and pictures with upfile_Module 12 go, and history logs
		/// 12. Module 11 is then restored for the category's own Delrow.
		/// </summary>
		private void Delnews(int artid)//删除该类别下的新闻
		{
			// Recorded under the news module (12), then the category's own delete goes on under 11.
			int module=Utils.Module;
			Utils.Module=12;
			foreach(DataRow Dr in Xmldata.XmlTable("newart","[news_type]="+artid).Rows)
			{
				Delrow("newart",int.Parse(Dr["id"].ToString()));
			}
			Utils.Module=module;
		}
		/// <summary>
		/// Buildings under an estate (module 9) are logged as module 10, the builds module.
		/// </summary>
		private void Delbuilds(int artid)//删除楼市下属楼盘
		{
			DbParameter[] paras={
									 DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)
								 };

			foreach(DataRow Dr in Xmldata.XmlTable("builds","[build_esid]="+artid).Rows)
			{
				Dataoper.DelXml("builds",Dr["id"].ToString());
				DbInsert.Inserthistory("",2,10,int.Parse(Dr["id"].ToString()),Utils.myid);
			}
			DbHelper.RowDeleting("delete from ["+Utils.prefix+"builds] where [build_esid]=@artid",paras);
		}
		/// <summary>
		/// Execution rows and pictures are removed before the record while Utils.Module still names
		/// its module, since DelallFile filters on it. listing is the unprefixed table name, shared
		/// by the DB table and the XML node.
		/// </summary>
		private void Delrow(string listing,int artid)//删除单一性质，删除记录
		{
			Delmodire(artid);
			DelallFile(artid);
			DbParameter[] paras={
									 DbHelper.MakeInParam("@artid",SqlDbType.Int,4,artid)
								 };
			
			DbHelper.RowDeleting("delete from ["+Utils.prefix+listing+"] where [id]=@artid",paras);
			Dataoper.DelXml(listing,artid.ToString());
			DbInsert.Inserthistory("",2,Utils.Module,artid,Utils.myid);
		}
		/// <summary>
		/// Branches are tried in order. A module whose permission flag is off falls through to the
		/// final else and yields false. true means the deletes ran; false means nothing was
		/// deleted.
		/// </summary>
		public bool Delall(int artid)//删除单个列表应该指向的页面,false表示有条件不允许删除，true表示删除成功
		{
			if(Utils.Module==1 && Struser.strperm.hsdel)//二手房列表设置
			{
				StrHou InfHou=Struser.GetStrHou(artid);
				// && binds tighter than ||, so each scope level pairs with its own mismatch test:
				// 4 city, 3 district, 2 store, 1 owner. Example: hsckadd 2 with a listing from
				// another store gives false, even when hsckcon and hscktel are 5. Type 2,
				// hsresprice false, or any scope 0 also block.
				if(InfHou.type==2 || Struser.strperm.hsresprice==false || Struser.strperm.hsckadd==0 || Struser.strperm.hsckcon==0 || Struser.strperm.hscktel==0 || InfHou.city!=Struser.userinfo.city && (Struser.strperm.hsckadd==4 || Struser.strperm.hsckcon==4 || Struser.strperm.hscktel==4) || InfHou.fiid!=Struser.userinfo.filmer && (Struser.strperm.hsckadd==3 || Struser.strperm.hsckcon==3 || Struser.strperm.hscktel==3) || InfHou.stores!=Struser.userinfo.stores && (Struser.strperm.hsckadd==2 || Struser.strperm.hsckcon==2 || Struser.strperm.hscktel==2) || InfHou.userid!=Utils.myid && (Struser.strperm.hsckadd==1 || Struser.strperm.hsckcon==1 || Struser.strperm.hscktel==1))
				{
					return false;
				}
				else
				{
					Delcommen(0,artid);
					Delrow(Strtext.listing,artid);
					return true;
				}
			}
			else if(Utils.Module==2 && Struser.strperm.hrdel)//求租管理栏目
			{
				StrHou InfHou=Struser.GetStrHou(artid);
				// Same scope rule with the hr flags. Here type 5 or hrresprice true blocks.
				if(InfHou.type==5 || Struser.strperm.hrresprice==true  || Struser.strperm.hrckadd==0 || Struser.strperm.hrckcon==0 || Struser.strperm.hrcktel==0 || InfHou.city!=Struser.userinfo.city && (Struser.strperm.hrckadd==4 || Struser.strperm.hrckcon==4 || Struser.strperm.hrcktel==4) || InfHou.fiid!=Struser.userinfo.filmer && (Struser.strperm.hrckadd==3 || Struser.strperm.hrckcon==3 || Struser.strperm.hrcktel==3) || InfHou.stores!=Struser.userinfo.stores && (Struser.strperm.hrckadd==2 || Struser.strperm.hrckcon==2 || Struser.strperm.hrcktel==2) || InfHou.userid!=Utils.myid && (Struser.strperm.hrckadd==1 || Struser.strperm.hrckcon==1 || Struser.strperm.hrcktel==1))
				{
					return false;
				}
				else
				{
					Delcommen(0,artid);
					Delrow(Strtext.listing,artid);
					return true;
				}
			}
			else if(Utils.Module==3 && Struser.strperm.rsdel)//写字楼出售管理栏目
			{
				// Retail listings are read with GetStrRet. Type 2 or rsresprice true blocks.
				StrHou InfHou=Struser.GetStrRet(artid);
				if(InfHou.type==2 || Struser.strperm.rsresprice==true  || Struser.strperm.rsckadd==0 || Struser.strperm.rsckcon==0 || Struser.strperm.rscktel==0 || InfHou.city!=Struser.userinfo.city && (Struser.strperm.rsckadd==4 || Struser.strperm.rsckcon==4 || Struser.strperm.rscktel==4) || InfHou.fiid!=Struser.userinfo.filmer && (Struser.strperm.rsckadd==3 || Struser.strperm.rsckcon==3 || Struser.strperm.rscktel==3) || InfHou.stores!=Struser.userinfo.stores && (Struser.strperm.rsckadd==2 || Struser.strperm.rsckcon==2 || Struser.strperm.rscktel==2) || InfHou.userid!=Utils.myid && (Struser.strperm.rsckadd==1 || Struser.strperm.rsckcon==1 || Struser.strperm.rscktel==1))
				{
					return false;
				}
				else
				{
					Delcommen(0,artid);
					Delrow(Strtext.listing,artid);
					return true;
				}
			}
			else if(Utils.Module==4 && Struser.strperm.rrdel)//写字楼出租管理栏目
			{
				StrHou InfHou=Struser.GetStrRet(artid);
				// Type 5 or rrresprice false blocks, the reverse sense of the rs flag above.
				if(InfHou.type==5 || Struser.strperm.rrresprice==false  || Struser.strperm.rrckadd==0 || Struser.strperm.rrckcon==0 || Struser.strperm.rrcktel==0 || InfHou.city!=Struser.userinfo.city && (Struser.strperm.rrckadd==4 || Struser.strperm.rrckcon==4 || Struser.strperm.rrcktel==4) || InfHou.fiid!=Struser.userinfo.filmer && (Struser.strperm.rrckadd==3 || Struser.strperm.rrckcon==3 || Struser.strperm.rrcktel==3) || InfHou.stores!=Struser.userinfo.stores && (Struser.strperm.rrckadd==2 || Struser.strperm.rrckcon==2 || Struser.strperm.rrcktel==2) || InfHou.userid!=Utils.myid && (Struser.strperm.rrckadd==1 || Struser.strperm.rrckcon==1 || Struser.strperm.rrcktel==1))
				{
					return false;
				}
				else
				{
					Delcommen(0,artid);
					Delrow(Strtext.listing,artid);
					return true;
				}
			}
			else if((Utils.Module==5 || Utils.Module==6) && Struser.strperm.cusdel)//客户管理列表
			{
				StrCus InfHou=Struser.GetCustom(artid);
				// Customer scope: 0 blocks, 1 to 4 require the same owner, store, district or
				// city, and 5 passes. A customer in state 3 is never deleted.
				if(InfHou.state==3 ||Struser.strperm.custom==0 ||  (Struser.strperm.custom==1 && InfHou.userid!=Utils.myid) || (Struser.strperm.custom==2 && InfHou.stores!=Struser.userinfo.stores) || (Struser.strperm.custom==3 && InfHou.film!=Struser.userinfo.filmer) || (Struser.strperm.custom==4 && InfHou.city!=Struser.userinfo.city))
				{
					return false;
				}
				else
				{
					// Follow-ups go before the customer row.
					Delfollow(artid);
					Delrow(Strtext.listing,artid);
					return true;
				}
			}
			else if(Utils.Module==7 && Struser.strperm.filmerdel)//楼盘取消
			{
				// Listing types 0 and 3 are the unsold and unlet ones CusHouse also selects. A
				// district is kept while any such listing, customer or store points to it, and the
				// last district (count ≤ 1) is never removed.
				if(Xmldata.XmlNumber("houser","([house_type]=0 or [house_type]=3) and [house_fiid]="+artid)>0 || Xmldata.XmlNumber("retail","([retail_type]=0 or [retail_type]=3) and [retail_fiid]="+artid)>0 || Xmldata.XmlNumber("custom","[custom_film]="+artid)>0 || Xmldata.XmlNumber("stores","[stores_filmer]="+artid)>0  || Xmldata.XmlNumber("filmer","")<=1)
				{
					return false;
				}
				else
				{
					Delrow(Strtext.listing,artid);
					return true;
				}
			}
			else if(Utils.Module==8 && Struser.strperm.estatedel)//楼盘环线
			{
				// A section is blocked only by open listings, not by estates.
				if(Xmldata.XmlNumber("houser","([house_type]=0 or [house_type]=3) and [house_scid]="+artid)>0 || Xmldata.XmlNumber("retail","([retail_type]=0 or [retail_type]=3) and [retail_scid]="+artid)>0)
				{
					return false;
				}
				else
				{
					Delrow(Strtext.listing,artid);
					return true;
				}
			}
			else if(Utils.Module==9 && Struser.strperm.estatedel)//地区商圈
			{
				if(Xmldata.XmlNumber("houser","([house_type]=0 or [house_type]=3) and [house_esid]="+artid)>0 || Xmldata.XmlNumber("retail","([retail_type]=0 or [retail_type]=3) and [retail_esid]="+artid)>0)
				{
					return false;
				}
				else
				{
					// Buildings of the estate are removed before the estate itself.
					Delbuilds(artid);
					Delrow(Strtext.listing,artid);
					return true;
				}
			}
			else if(Utils.Module==10 && Struser.strperm.estatedel)//楼盘板块
			{
				if(Xmldata.XmlNumber("houser","([house_type]=0 or [house_type]=3) and [house_buid]="+artid)>0 || Xmldata.XmlNumber("retail","([retail_type]=0 or [retail_type]=3) and [retail_buid]="+artid)>0)
				{
					return false;
				}
				else
				{
					Delrow(Strtext.listing,artid);
					return true;
				}
			}
			else if(Utils.Module==11 && Struser.strperm.newslidel) // 新闻类别
			{
				// Articles are deleted first so none is left pointing at a missing category.
				Delnews(artid);
				Delrow(Strtext.listing,artid);
				return true;
			}
			else if((Utils.Module==12 && Struser.strperm.newartdel) || (Utils.Module==19 && Struser.strperm.taskredel)
				|| (Utils.Module==20 && Struser.strperm.trendsdel) || (Utils.Module==21 && Struser.strperm.summarsdel)
				|| (Utils.Module==22 && Struser.strperm.announdel) || (Utils.Module==23 && Struser.strperm.talentdel)
				|| (Utils.Module==24 && Struser.strperm.linkerdel) || (Utils.Module==25 && Struser.strperm.guestsdel)
				|| (Utils.Module==29 && Struser.strperm.blackldel) || (Utils.Module==18 && Struser.strperm.templadel))//文章
			{
				// Modules 12, 18 to 25 and 29 have no dependants beyond what Delrow clears.
				Delrow(Strtext.listing,artid);
				return true;
			}
			else if(Utils.Module==13 && Struser.strperm.storesdel)//门店管理
			{
				// Stores follow the district rule, adding active admins (state 3 or 0); the last
				// store stays.
				if(Xmldata.XmlNumber("houser","([house_type]=0 or [house_type]=3) and [house_stores]="+artid)>0 || Xmldata.XmlNumber("retail","([retail_type]=0 or [retail_type]=3) and [retail_stores]="+artid)>0 || Xmldata.XmlNumber("custom","[custom_stores]="+artid)>0 || Xmldata.XmlNumber("admins","([myadm_state]=3 or [myadm_state]=0) and [myadm_stores]="+artid)>0 || Xmldata.XmlNumber("stores","")<=1)
				{
					return false;
				}
				else
				{
					Delrow(Strtext.listing,artid);
					return true;
				}
			}
			else if(Utils.Module==14 && Struser.strperm.adminsdel) // 删除经纪人
			{
				// The three calls are short-circuited left to right, so later ones are skipped
				// once one returns false. The agent row is removed only when all three return
				// true.
				if(DbUpdate.updateretail(artid) && DbUpdate.updatehouse(artid) && DbUpdate.convercustom(artid))
				{
					Delrow(Strtext.listing,artid);
					return true;
				}
				else
				{
					return false;
				}
			}
			else if(Utils.Module==15 && Struser.strperm.permdel && Xmldata.XmlNumber("admins","([myadm_state]=3 or [myadm_state]=0) and [myadm_permis]="+artid)<=0) // 删除角色
			{
				// For modules 15 and 16 the in-use check sits in the else-if itself, so a role or
				// task still assigned to an active admin reaches the final else and returns false.
				Delrow(Strtext.listing,artid);
				return true;
			}
			else if(Utils.Module==16 && Struser.strperm.taskemdel && Xmldata.XmlNumber("admins","([myadm_state]=3 or [myadm_state]=0) and [myadm_task]="+artid)<=0) // 删除任务表
			{
				Delrow(Strtext.listing,artid);
				return true;
			}
			else if(Utils.Module==17 && Struser.strperm.turnovdel) // 删除成交管理表
			{
				// isupdate admits only an unapproved contract inside the user's turnovmodi scope.
				// Its progress rows go first.
				if(Strtext.isupdate(artid))
				{
					Delprogre(artid);
					Delrow(Strtext.listing,artid);
					return true;
				}
				else
				{
					return false;
				}
			}
			else if(Utils.Module==27 && Struser.strperm.citydel)//城市管理
			{
				// Needing more than two cities means at least two always remain. Example: with
				// three unreferenced cities one can be deleted, after which none can.
				if(Xmldata.XmlNumber("houser","([house_type]=0 or [house_type]=3) and [house_city]="+artid)>0 || Xmldata.XmlNumber("retail","([retail_type]=0 or [retail_type]=3) and [retail_city]="+artid)>0 || Xmldata.XmlNumber("custom","[custom_city]="+artid)>0 || Xmldata.XmlNumber("stores","[stores_city]="+artid)>0  || Xmldata.XmlNumber("admins","([myadm_state]=3 or [myadm_state]=0) and [myadm_city]="+artid)>0 || Xmldata.XmlNumber("cityes","")<=2)
				{
					return false;
				}
				else
				{
					Delrow(Strtext.listing,artid);
					return true;
				}
			}
			else if(Utils.Module==28 && Struser.strperm.organidel && Xmldata.XmlNumber("admins","([myadm_state]=3 or [myadm_state]=0) and [myadm_position]="+artid)<=0 && Xmldata.XmlNumber("organi","[organi_level]="+artid)<=0)//组织管理管理
			{
				// An organisation level is blocked by active admins holding it or by organi rows
				// whose organi_level points to it.
				Delrow(Strtext.listing,artid);
				return true;
			}
			else if(Utils.Module==33 && Struser.strperm.positidel && Xmldata.XmlNumber("admins","([myadm_state]=3 or [myadm_state]=0) and [myadm_post]="+artid)<=0 && Xmldata.XmlNumber("positi","[position_level]="+artid)<=0)//职位管理管理
			{
				// Positions follow the same rule with myadm_post and position_level.
				Delrow(Strtext.listing,artid);
				return true;
			}
			else if(Utils.Module==32)//楼盘收藏夹
			{
				// Favourites have no permission flag or reference check.
				Delrow(Strtext.listing,artid);
				return true;
			}
			else
			{
				// Reached by unknown modules, permission flags that are off, and in-use records of
				// modules 15, 16, 28 and 33.
				return false;
			}
		}
	}
}
