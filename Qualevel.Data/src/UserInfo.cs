/*
 * Holds one member record as a plain property bag, where each property reads and writes its own
 * field with no checks. String getters return trimmed text, and int fields default to 0 until set.
 */
using System;

namespace Qualevel.Data
{
	/// <summary>
	/// UserInfo 模型层
	/// </summary>
	#region public UserInfo	--企业会员管理

	/// <summary>
	/// 企业会员管理值
	/// </summary>
	public class UserInfo
	{
		/// <summary>
		/// String fields start as empty strings, so each string getter returns an empty value until
		/// its value is set.
		/// </summary>
		private string m_username = string.Empty;
		private string m_password = string.Empty;
		private string m_myname = string.Empty;
		private string m_tel = string.Empty;
		private string m_position = string.Empty;
		private string m_pic = string.Empty;
		private string m_email = string.Empty;
		private string m_detail = string.Empty;
		private string m_times = string.Empty;
		/// <summary>
		/// Each int field defaults to 0, so an unassigned state, task or permis reads as 0 rather
		/// than signalling that it is missing.
		/// </summary>
		private int m_state;
		private int m_task;
		private int m_permis;
		private int m_stores;
		private int m_filmer;
		private int m_city;
		/// <summary>
		/// Four independent ints with their own properties; setting one does not affect the others.
		/// </summary>
		private int m_cktelhs;
		private int m_cktelhr;
		private int m_cktelrs;
		private int m_cktelrr;
		
		public string username
		{
			// Trimmed on read: setting " abc " returns "abc", while the field keeps the spaces.
			// Assigning null makes this getter throw NullReferenceException.
			get{ return m_username.Trim(); }
			set{ m_username = value;}
		}
		public string email
		{
			get{ return m_email.Trim(); }
			set{ m_email = value;}
		}
		public string password
		{
			get{ return m_password.Trim(); }
			set{ m_password = value;}
		}
		public string myname
		{
			get{ return m_myname.Trim(); }
			set{ m_myname = value;}
		}
		public string tel
		{
			get{ return m_tel.Trim(); }
			set{ m_tel = value;}
		}
		public string position
		{
			get{ return m_position.Trim(); }
			set{ m_position = value;}
		}
		public string pic
		{
			get{ return m_pic.Trim(); }
			set{ m_pic = value;}
		}
		public string detail
		{
			get{ return m_detail.Trim(); }
			set{ m_detail = value;}
		}
		public string times
		{
			// Kept as text with no parsing, so any format a caller stores is returned trimmed but
			// otherwise unchanged.
			get{ return m_times.Trim(); }
			set{ m_times = value;}
		}
		public int state
		{
			get{ return m_state; }
			set{ m_state = value;}
		}
		public int task
		{
			get{ return m_task; }
			set{ m_task = value;}
		}
		public int permis
		{
			get{ return m_permis; }
			set{ m_permis = value;}
		}
		public int stores
		{
			get{ return m_stores; }
			set{ m_stores = value;}
		}
		public int filmer
		{
			get{ return m_filmer; }
			set{ m_filmer = value;}
		}
		public int city
		{
			get{ return m_city; }
			set{ m_city = value;}
		}
		public int cktelhs
		{
			get{ return m_cktelhs; }
			set{ m_cktelhs = value;}
		}
		public int cktelhr
		{
			get{ return m_cktelhr; }
			set{ m_cktelhr = value;}
		}
		public int cktelrs
		{
			get{ return m_cktelrs; }
			set{ m_cktelrs = value;}
		}
		public int cktelrr
		{
			get{ return m_cktelrr; }
			set{ m_cktelrr = value;}
		}
	}	
	#endregion
}
