/*
 * Holds one row of site-wide settings as a plain property bag. Each property reads and writes only
 * its own private field, with no validation and no derived values, so nothing here ties related
 * settings together. Every string getter returns its field trimmed while the setter stores the
 * value unchanged. Int fields start at 0, double fields at 0.0 and bool fields at false until a
 * setter runs.
 */
using System;

namespace Qualevel.Data
{
	/// <summary>
	/// StrCon 模型层
	/// </summary>
	#region public StrCon 公共设置
	/// <summary>
	/// 公用设置表
	/// </summary>
	public class StrCon
	{
		/// <summary>
		/// String fields start as empty strings, so each string getter returns an empty string
		/// until its property is set. Assigning null through a setter makes the matching getter
		/// throw NullReferenceException, because the getter calls Trim on the field.
		/// </summary>
		private string c_name=""; 
		private string c_shorts="";
		private string c_forma="";
		private string c_tel="";
		private string c_fax="";
		private string c_domain="";
		private string c_email="";
		private string c_keyword="";
		private string c_descript="";
		private string c_beian="";
		private string c_upfile="";
		private string c_allow="";
		private string c_sms="";
		private string c_about="";
		private string c_Folder="";
		private string c_userset="";
		private string c_worktime="";
		private string c_outtime="";
		private string c_FTPServer="";
		private string c_FTPUser="";
		private string c_FTPPass="";
		/// <summary>
		/// The four double fields have no range check or rounding; the getters return exactly what
		/// was last set, or 0.0 if nothing was.
		/// </summary>
		private double c_interestw;
		private double c_interests;
		private double c_gjjinterw;
		private double c_gjjinters;
		/// <summary>
		/// Defaults to 0 like every int field in this class, so an id that was never assigned reads
		/// back as 0.
		/// </summary>
		private int c_id;
		private int c_filesize;
		private int c_visit;
		private int c_order;
		/// <summary>
		/// Six independent flags, each with its own property; setting one never changes another.
		/// </summary>
		private bool c_repeata;
		private bool c_repeatb;
		private bool c_repeatc;
		private bool c_repeatd;
		private bool c_repeate;
		private bool c_repeatf;
		private int c_reprange;
		private bool c_priva;
		private bool c_cktel;
		private int c_privanum;
		private int c_schangea;
		private int c_schangeb;
		private int c_rchangea;
		private int c_rchangeb;
		/// <summary>
		/// Int field kept apart from the string c_outtime; the properties outime and outtime share
		/// no storage despite their similar names.
		/// </summary>
		private int c_outime;
		private int c_norules;
		private int c_imgwidth;
		private int c_hscored;
		private int c_hrcored;
		private int c_rscored;
		private int c_rrcored;
		/// <summary>
		/// The work and out hour/minute ints are stored separately from the worktime and outtime
		/// strings, and neither form is updated when the other is set.
		/// </summary>
		private int c_workhour;
		private int c_workminu;
		private int c_outhour;
		private int c_outminu;
		
		/// <summary>
		/// Trimmed on read only: setting " abc " reads back as "abc", while the field still holds
		/// the surrounding spaces.
		/// </summary>
		public string worktime
		{
			get{ return c_worktime.Trim(); }
			set{ c_worktime = value;}
		}
		public string outtime
		{
			get{ return c_outtime.Trim(); }
			set{ c_outtime = value;}
		}
		public int workhour
		{
			get{ return c_workhour; }
			set{ c_workhour = value;}
		}
		public int workminu
		{
			get{ return c_workminu; }
			set{ c_workminu = value;}
		}
		public int outhour
		{
			get{ return c_outhour; }
			set{ c_outhour = value;}
		}
		public int outminu
		{
			get{ return c_outminu; }
			set{ c_outminu = value;}
		}
		public string name
		{
			get{ return c_name.Trim(); }
			set{ c_name = value;}
		}
		public string userset
		{
			get{ return c_userset.Trim(); }
			set{ c_userset = value;}
		}
		public string Folder
		{
			get{ return c_Folder.Trim(); }
			set{ c_Folder = value;}
		}
		public string shorts
		{
			get{ return c_shorts.Trim(); }
			set{ c_shorts = value;}
		}
		public string sms
		{
			get{ return c_sms.Trim(); }
			set{ c_sms = value;}
		}
		public string forma
		{
			get{ return c_forma.Trim(); }
			set{ c_forma = value;}
		}
		public string tel
		{
			get{ return c_tel.Trim(); }
			set{ c_tel = value;}
		}
		public string fax
		{
			get{ return c_fax.Trim(); }
			set{ c_fax = value;}
		}
		public string domain
		{
			get{ return c_domain.Trim(); }
			set{ c_domain = value;}
		}
		public string keyword
		{
			get{ return c_keyword.Trim(); }
			set{ c_keyword = value;}
		}
		public string descript
		{
			get{ return c_descript.Trim(); }
			set{ c_descript = value;}
		}
		public string beian
		{
			get{ return c_beian.Trim(); }
			set{ c_beian = value;}
		}
		public string upfile
		{
			get{ return c_upfile.Trim(); }
			set{ c_upfile = value;}
		}
		public string allow
		{
			get{ return c_allow.Trim(); }
			set{ c_allow = value;}
		}
		public string about
		{
			get{ return c_about.Trim(); }
			set{ c_about = value;}
		}
		public string FTPServer
		{
			get{ return c_FTPServer.Trim(); }
			set{ c_FTPServer = value;}
		}
		public string FTPUser
		{
			get{ return c_FTPUser.Trim(); }
			set{ c_FTPUser = value;}
		}
		public string FTPPass
		{
			get{ return c_FTPPass.Trim(); }
			set{ c_FTPPass = value;}
		}
		/// <summary>
		/// Plain int with no unit or bound enforced here, so zero or negative values are stored and
		/// returned as given.
		/// </summary>
		public int filesize
		{
			get{ return c_filesize; }
			set{ c_filesize = value;}
		}
		public int visit
		{
			get{ return c_visit; }
			set{ c_visit = value;}
		}
		public int order
		{
			get{ return c_order; }
			set{ c_order = value;}
		}
		public bool repeata
		{
			get{ return c_repeata; }
			set{ c_repeata = value;}
		}
		public bool repeatb
		{
			get{ return c_repeatb; }
			set{ c_repeatb = value;}
		}
		public bool repeatc
		{
			get{ return c_repeatc; }
			set{ c_repeatc = value;}
		}
		public bool repeatd
		{
			get{ return c_repeatd; }
			set{ c_repeatd = value;}
		}
		public bool repeate
		{
			get{ return c_repeate; }
			set{ c_repeate = value;}
		}
		public bool repeatf
		{
			get{ return c_repeatf; }
			set{ c_repeatf = value;}
		}
		public int reprange
		{
			get{ return c_reprange; }
			set{ c_reprange = value;}
		}
		public bool priva
		{
			get{ return c_priva; }
			set{ c_priva = value;}
		}
		public bool cktel
		{
			get{ return c_cktel; }
			set{ c_cktel = value;}
		}
		/// <summary>
		/// Stored as given with no link to the priva flag; callers must keep the two consistent
		/// themselves.
		/// </summary>
		public int privanum
		{
			get{ return c_privanum; }
			set{ c_privanum = value;}
		}
		public int schangea
		{
			get{ return c_schangea; }
			set{ c_schangea = value;}
		}
		public int schangeb
		{
			get{ return c_schangeb; }
			set{ c_schangeb = value;}
		}
		public int rchangea
		{
			get{ return c_rchangea; }
			set{ c_rchangea = value;}
		}
		public int rchangeb
		{
			get{ return c_rchangeb; }
			set{ c_rchangeb = value;}
		}
		public double interestw
		{
			get{ return c_interestw; }
			set{ c_interestw = value;}
		}
		public double interests
		{
			get{ return c_interests; }
			set{ c_interests = value;}
		}
		public double gjjinterw
		{
			get{ return c_gjjinterw; }
			set{ c_gjjinterw = value;}
		}
		public double gjjinters
		{
			get{ return c_gjjinters; }
			set{ c_gjjinters = value;}
		}
		public int outime
		{
			get{ return c_outime; }
			set{ c_outime = value;}
		}
		public int norules
		{
			get{ return c_norules; }
			set{ c_norules = value;}
		}
		public int imgwidth
		{
			get{ return c_imgwidth; }
			set{ c_imgwidth = value;}
		}
		public int hscored
		{
			get{ return c_hscored; }
			set{ c_hscored = value;}
		}
		public int hrcored
		{
			get{ return c_hrcored; }
			set{ c_hrcored = value;}
		}
		public int rscored
		{
			get{ return c_rscored; }
			set{ c_rscored = value;}
		}
		public int rrcored
		{
			get{ return c_rrcored; }
			set{ c_rrcored = value;}
		}
		public int id
		{
			get{ return c_id; }
			set{ c_id = value;}
		}
	}
	#endregion    
}
