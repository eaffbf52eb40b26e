/*
 * Carries one record's values as independent get/set properties, with no validation and nothing
 * computed from other fields. String properties are trimmed when read, and int properties start at
 * 0.
 */
using System;

namespace Qualevel.Data
{
	/// <summary>
	/// StrCus 模型层
	/// </summary>
	#region public StrCus 求租求购
	/// <summary>
	/// 求租求购值
	/// </summary>
	public class StrCus
	{
		/// <summary>
		/// Unlike the other model classes here, these string fields have no initializer and start
		/// as null. Each string getter therefore throws NullReferenceException until its property
		/// is assigned a non-null value.
		/// </summary>
		private string t_payment;
		private string t_caddres;
		private string t_isestate;
		private string t_isdecor;
		private string t_protype;
		private int t_corner;
		private int t_revenue;
		private int t_price;
		/// <summary>
		/// area and aread, floor and floord, and unit and unitd are separate ints; nothing here
		/// keeps one of a pair below or above the other.
		/// </summary>
		private int t_area;
		private int t_aread;
		private int t_floor;
		private int t_floord;
		private int t_unit;
		private int t_unitd;
		private int t_state;
		private int t_retypes;
		private int t_houtype;
		private int t_userid;
		private int t_stores;
		private int t_film;
		private int t_city;
		
		/// <summary>
		/// Trimmed on read: setting " abc " returns "abc", while the field keeps the raw value.
		/// </summary>
		public string payment
		{
			get{ return t_payment.Trim(); }
			set{ t_payment = value;}
		}
		public string caddres
		{
			get{ return t_caddres.Trim(); }
			set{ t_caddres = value;}
		}
		public string isestate
		{
			get{ return t_isestate.Trim(); }
			set{ t_isestate = value;}
		}
		public string isdecor
		{
			get{ return t_isdecor.Trim(); }
			set{ t_isdecor = value;}
		}
		public string protype
		{
			get{ return t_protype.Trim(); }
			set{ t_protype = value;}
		}
		public int corner
		{
			get{ return t_corner; }
			set{ t_corner = value;}
		}
		public int revenue
		{
			get{ return t_revenue; }
			set{ t_revenue = value;}
		}
		public int price
		{
			get{ return t_price; }
			set{ t_price = value;}
		}
		public int area
		{
			get{ return t_area; }
			set{ t_area = value;}
		}
		public int aread
		{
			get{ return t_aread; }
			set{ t_aread = value;}
		}
		public int floor
		{
			get{ return t_floor; }
			set{ t_floor = value;}
		}
		public int floord
		{
			get{ return t_floord; }
			set{ t_floord = value;}
		}
		public int unit
		{
			get{ return t_unit; }
			set{ t_unit = value;}
		}
		public int unitd
		{
			get{ return t_unitd; }
			set{ t_unitd = value;}
		}
		public int state
		{
			get{ return t_state; }
			set{ t_state = value;}
		}
		public int retypes
		{
			get{ return t_retypes; }
			set{ t_retypes = value;}
		}
		public int houtype
		{
			get{ return t_houtype; }
			set{ t_houtype = value;}
		}
		public int userid
		{
			get{ return t_userid; }
			set{ t_userid = value;}
		}
		public int stores
		{
			get{ return t_stores; }
			set{ t_stores = value;}
		}
		public int film
		{
			get{ return t_film; }
			set{ t_film = value;}
		}
		public int city
		{
			get{ return t_city; }
			set{ t_city = value;}
		}
	}
	#endregion
}
