/*
 * Holds the program's shared static state and helpers: the database connection string read from
 * the registry and tested, two AES key schemes, the session and search fields, and number, string
 * and date conversions. The conn property caches the string that Conns builds, and Conns also
 * fills prefix and strKey as it goes. Enlock and Unlock use a key from Passphrase, while Encrypt
 * and Decrypt use a separate field key, so text from one pair cannot be read by the other.
 * Conversion helpers such as Maths, strtoble and the date functions return 0, "" or the input
 * instead of throwing.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Qualevel.Common
{
	public static class Utils
	{
		#region 配置与连接
		private static string connStr;//最近一次连通的连接串
		private static DateTime connTime;//connStr 的试连时间
		//conn 数据链接，服务器不通时为 null；连通结果缓存一分钟，失败则每次重试
		public static string conn
		{
			get
			{
				// Reading connStr once into a local keeps the checked value and the returned value
				// the same even if another read replaces the field in between.
				string cs = connStr;
				// A cached string is reused for 60 seconds from its test; a null result is never
				// reused, so while the server is down every read calls Conns again and waits for
				// its connection attempt.
				if (cs != null && (DateTime.Now - connTime).TotalSeconds < 60)
				{
					return cs;
				}
				cs = Conns();
				connTime = DateTime.Now;
				connStr = cs;
				return cs;
			}
		}
		//联机标志，由 main 定时写入
		public static string SqlConn;
		public static string prefix;
		public static string strKey;
		//应用程序路径，不带结尾分隔符
		public static string SoftPath
		{
			get { return Application.StartupPath.TrimEnd('\\', '/'); }
		}
		//技术支持网址，不带结尾斜杠
		public static string TechSupport
		{
			get { return "http://soft.welnero.example"; }
		}
		//解析注册表并试连数据库（同 Update 的 Conns）
		private static string Conns()
		{
			// A missing registry key makes the next call on its null result throw, a missing value
			// throws at ToString, and a failed Open throws too; all end in the catch and give
			// null, and prefix and strKey keep whatever was assigned before the failure.
			try
			{
				RegistryKey rCU = Registry.CurrentUser;
				RegistryKey rsubSub = rCU.OpenSubKey("SOFTWARE", true);
				RegistryKey subrKey = rsubSub.OpenSubKey("Qualevel");
				prefix = Unlock(subrKey.GetValue("prefix", null).ToString());
				strKey = Unlock(subrKey.GetValue("strkey", null).ToString());
				string dataip = Unlock(subrKey.GetValue("dataip", null).ToString());
				string dataname = Unlock(subrKey.GetValue("dataname", null).ToString());
				string username = Unlock(subrKey.GetValue("username", null).ToString());
				string userpass = Unlock(subrKey.GetValue("userpass", null).ToString());
				string cs = "Server=" + dataip + "; Initial Catalog=" + dataname + ";User ID=" + username + ";Password='" + userpass + "'";
				using (SqlConnection Conn = new SqlConnection(cs))
				{
					// The connection is opened and closed only to prove the server answers; the
					// caller gets the string, not a connection.
					Conn.Open();
					Conn.Close();
				}
				return cs;
			}
			catch
			{
				return null;
			}
		}
		//检查文件或目录是否存在
		public static bool FileExists(string filename)
		{
			return File.Exists(filename) || Directory.Exists(filename);
		}
		#endregion

		#region 安全与授权
		private const string Passphrase = @"YOUR_KEY_PASSPHRASE";
		//授权标志，由 Checkset 设置
		public static bool isdomain;
		public static bool isrelhou;
		public static bool issofang;
		public static bool issharin;

		private static byte[] LockKey()
		{
			// The key is the 32-character upper-case MD5 hex of the passphrase taken as UTF-8
			// bytes, so it is 32 bytes long and Rijndael runs with a 256-bit key.
			return UTF8Encoding.UTF8.GetBytes(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(Passphrase, "md5"));
		}
		//安全文件加锁
		public static string Enlock(string strEncrypt)
		{
			byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(strEncrypt);
			byte[] resultArray;
			using (RijndaelManaged rDel = new RijndaelManaged())
			{
				rDel.Key = LockKey();
				// ECB with PKCS7 and no IV means the same text always gives the same Base64
				// output, and Unlock must use exactly these settings to reverse it.
				rDel.Mode = CipherMode.ECB;
				rDel.Padding = PaddingMode.PKCS7;
				ICryptoTransform cTransform = rDel.CreateEncryptor();
				resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
			}
			return Convert.ToBase64String(resultArray);
		}
		//安全文件解锁
		public static string Unlock(string strDecrypt)
		{
			try
			{
				byte[] keyArray = LockKey();
				byte[] toDecryptArray = Convert.FromBase64String(strDecrypt);
				byte[] resultArray = null;
				using (RijndaelManaged rDel = new RijndaelManaged())
				{
					rDel.Key = keyArray;
					rDel.Mode = CipherMode.ECB;
					rDel.Padding = PaddingMode.PKCS7;
					ICryptoTransform cTransform = rDel.CreateDecryptor();
					resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);
				}
				return UTF8Encoding.UTF8.GetString(resultArray);
			}
			catch
			{
				// Bad Base64, a wrong key or bad padding all come back as null rather than an
				// exception.
				return null;
			}
		}
		//字段加密：同一明文得同一密文（查重比较密文），Base64 文本可直接放入 XML 与 logdate.db
		public static string Encrypt(string str)
		{
			// null is encrypted as "", so Encrypt(null) and Encrypt("") give the same text.
			byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(str ?? "");
			byte[] resultArray;
			using (RijndaelManaged rDel = new RijndaelManaged())
			{
				rDel.Key = FieldKey();
				rDel.Mode = CipherMode.ECB;
				rDel.Padding = PaddingMode.PKCS7;
				ICryptoTransform cTransform = rDel.CreateEncryptor();
				resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
			}
			return Convert.ToBase64String(resultArray);
		}
		//字段解密，不是密文（普通字段）时返回空，不抛异常
		public static string Decrypt(string str)
		{
			if (!IsCipher(str))
			{
				return "";
			}
			try
			{
				byte[] toDecryptArray = Convert.FromBase64String(str);
				// IsCipher only checks the characters; 24 characters ending in a single '=' decode
				// to 17 bytes, which this rejects before the cipher sees them.
				if (toDecryptArray.Length % 16 != 0)
				{
					return "";
				}
				byte[] resultArray;
				using (RijndaelManaged rDel = new RijndaelManaged())
				{
					rDel.Key = FieldKey();
					rDel.Mode = CipherMode.ECB;
					rDel.Padding = PaddingMode.PKCS7;
					ICryptoTransform cTransform = rDel.CreateDecryptor();
					resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);
				}
				// The strict decoder throws on invalid UTF-8, so a plain field that happens to
				// decrypt with valid padding still comes back as "" unless its bytes form valid
				// UTF-8.
				return StrictUtf8.GetString(resultArray);
			}
			catch
			{
				return "";
			}
		}
		private const string FieldPhrase = @"Qualevel.Common.Utils.Encrypt";
		private static byte[] fieldKey;
		private static readonly UTF8Encoding StrictUtf8 = new UTF8Encoding(false, true);
		private static byte[] FieldKey()
		{
			// The key is built on first use and kept; like LockKey it is the 32-byte UTF-8 form of
			// an MD5 hex string, here of FieldPhrase.
			if (fieldKey == null)
			{
				fieldKey = UTF8Encoding.UTF8.GetBytes(MD5(FieldPhrase));
			}
			return fieldKey;
		}
		//快速判断是否可能是 Encrypt 的结果（Base64、长度为 16 字节整倍），避免对普通字段抛异常
		private static bool IsCipher(string str)
		{
			// One 16-byte block is the shortest possible output and encodes to 24 Base64
			// characters, and Base64 length is always a multiple of 4.
			if (str == null || str.Length < 24 || str.Length % 4 != 0)
			{
				return false;
			}
			for (int i = 0; i < str.Length; i++)
			{
				char c = str[i];
				bool ok = (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '+' || c == '/';
				// '=' is accepted only in the last two positions, where Base64 padding can appear.
				if (!ok && !(c == '=' && i >= str.Length - 2))
				{
					return false;
				}
			}
			return true;
		}
		//MD5 大写十六进制
		public static string MD5(string str)
		{
			// null is hashed as the empty string.
			return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(str ?? "", "md5");
		}
		#endregion

		#region 会话状态
		public static int Module;
		public static int Mypage;
		public static int MyTypes;
		public static int Twosel;
		public static int cstate;
		public static int cityer;
		public static int filmer;
		public static int stores;
		public static int myid;
		public static int artid;
		public static int states;
		public static volatile bool ismodi;//增量合并进行中
		public static string Lastime;//最后操作时间
		#endregion

		#region 搜索条件
		/// <summary>
		/// These fields are read by Strtext.seastr to build a DataTable.Select filter for the
		/// current Module; a numeric bound of 0 or less adds no condition.
		/// </summary>
		public static string thisno;
		public static string address;
		public static string detail;
		public static string decor;
		public static string proadm;
		public static string constru;
		public static string differ;
		public static string protype;
		public static string commer;
		public static string names;
		public static string tel;
		public static string bus;
		public static decimal areaa;
		public static decimal areab;
		public static decimal pricea;
		public static decimal priceb;
		public static decimal allpricea;
		public static decimal allpriceb;
		public static decimal baya;
		public static decimal bayb;
		public static decimal rentmoneya;
		public static decimal rentmoneyb;
		public static int floora;
		public static int floorb;
		public static int unita;
		public static int unitb;
		public static int payme;
		public static int addate;
		public static int xmax;
		public static int ymax;
		public static int xmin;
		public static int ymin;
		public static int builda;
		public static int buildb;
		public static int holdsa;
		public static int holdsb;
		#endregion

		#region 转换与判断
		//取字符串中的整数（如 "adm12" 得 12，"12.5" 得 12），空或无数字得 0，不抛异常
		public static int Maths(string str)
		{
			if (str == null)
			{
				return 0;
			}
			// A minus sign counts only at the start after spaces; otherwise the first run of
			// digits is taken, so "adm-12" gives 12 and " -7kg" gives -7. A digit run too large
			// for int fails TryParse and gives 0.
			Match m = Regex.Match(str, @"^\s*-\d+|\d+");
			int value;
			if (m.Success && int.TryParse(m.Value.Trim(), out value))
			{
				return value;
			}
			return 0;
		}
		//字符串转 decimal，保留小数，空或无数字得 0
		public static decimal strtoble(string str)
		{
			decimal value;
			// The whole string is tried first, so "1,200.50" keeps its thousands separator and
			// gives 1200.50; only when that fails is the first number picked out, as "85.5㎡" gives
			// 85.5.
			if (str != null && decimal.TryParse(str.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out value))
			{
				return value;
			}
			string num = Number(str);
			if (num != null && decimal.TryParse(num, NumberStyles.Number, CultureInfo.InvariantCulture, out value))
			{
				return value;
			}
			return 0;
		}
		//字符串转 double，保留小数，空或无数字得 0
		public static double strtodec(string str)
		{
			double value;
			// Same two steps as strtoble; Float also accepts exponents, so "1e3" gives 1000.
			if (str != null && double.TryParse(str.Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value))
			{
				return value;
			}
			string num = Number(str);
			if (num != null && double.TryParse(num, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			{
				return value;
			}
			return 0;
		}
		//字符串中的第一个数（可带小数）
		private static string Number(string str)
		{
			if (str == null)
			{
				return null;
			}
			// Same sign rule as Maths with an optional decimal part: "约-3.5" gives "3.5" and
			// "-3.5元" gives "-3.5".
			Match m = Regex.Match(str, @"^\s*-\d+(\.\d+)?|\d+(\.\d+)?");
			return m.Success ? m.Value.Trim() : null;
		}
		//判断字符串是否为空
		public static bool isNull(string str)
		{
			return (str == null) || (str.Trim() == "");
		}
		//是否为整数（用户编号）
		public static bool isNumber(string str)
		{
			return str != null && Regex.IsMatch(str, @"^[0-9]+$");
		}
		//是否为日期时间
		public static bool isdate(string str)
		{
			DateTime dt;
			return !isNull(str) && DateTime.TryParse(str, out dt);
		}
		//文本显示行数（按 505 像素宽、宋体 9 号估算：汉字 2 个单位，每行 80 个单位），至少 1 行
		public static int arrint(string str)
		{
			int lines = 0;
			foreach (string line in (str ?? "").Replace("\r\n", "\n").Split('\n'))
			{
				int units = 0;
				foreach (char c in line)
				{
					// Characters below 256 count one unit and all others two, and each line takes
					// at least one row, so a blank line still counts; 100 single-byte characters
					// need (100 + 79) / 80 = 2 rows.
					units += c < 256 ? 1 : 2;
				}
				lines += Math.Max(1, (units + 79) / 80);
			}
			return Math.Max(1, lines);
		}
		#endregion

		#region 字符串与数组
		//字符串的分割
		public static string[] SplitString(string strContent, string strSplit)
		{
			// Whitespace-only content gives an empty array; a separator that never occurs gives
			// the content as the only element.
			if (!isNull(strContent))
			{
				if (strContent.IndexOf(strSplit) < 0)
				{
					string[] individual = { strContent };
					return individual;
				}
				else
				{
					// The separator is escaped so characters such as "." or "|" match literally
					// rather than as regex syntax.
					return Regex.Split(strContent, Regex.Escape(strSplit), RegexOptions.IgnoreCase);
				}
			}
			else
			{
				return new string[] { };
			}
		}
		//数组是否有元素
		public static bool IsArrays(string[] arr)
		{
			return arr != null && arr.Length > 0;
		}
		//是否在数组中（不区分大小写）
		public static bool InArray(string str, string[] arr)
		{
			// The null check is needed because GetInArrayID reads stringArray.Length without one.
			return arr != null && GetInArrayID(str, arr) >= 0;
		}
		//是否在逗号分隔的列表中
		public static bool InArray(string str, string list)
		{
			return InArray(str, SplitString(list, ","));
		}
		//搜索数组位置（不区分大小写），没有为 -1
		public static int GetInArrayID(string strSearch, string[] stringArray)
		{
			for (int i = 0; i < stringArray.Length; i++)
			{
				if (string.Equals(strSearch, stringArray[i], StringComparison.CurrentCultureIgnoreCase))
				{
					return i;
				}
			}
			return -1;
		}
		//搜索数组位置（区分大小写），没有为 -1
		public static int GetArrayID(string strSearch, string[] stringArray)
		{
			return Array.IndexOf(stringArray, strSearch);
		}
		//截取前 len 个字符
		public static string Cut(string str, int len)
		{
			if (str == null)
			{
				return "";
			}
			return str.Length > len ? str.Substring(0, len) : str;
		}
		//截取前 len 个字符（短标签用）
		public static string Scu(string str, int len)
		{
			return Cut(str, len);
		}
		//转义为可直接拼入 XML 的文本
		public static string FilterXml(string str)
		{
			if (str == null)
			{
				return "";
			}
			// "&" must be replaced first, or the "&" of the entities added after it would be
			// escaped again.
			return str.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
		}
		//还原 FilterXml 的转义（加密字段解密后仍是转义文本）
		public static string ReducXml(string str)
		{
			if (str == null || str.IndexOf('&') < 0)
			{
				return str;
			}
			// "&amp;" is undone last, so "&amp;lt;" becomes "&lt;" again and not "<", exactly
			// reversing FilterXml; null and text without "&" come back unchanged.
			return str.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
		}
		//数值显示：去掉小数末尾的 0（85.50 得 85.5，120.00 得 120），非数值原样返回
		public static string housestr(string str)
		{
			decimal value;
			if (str != null && decimal.TryParse(str.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out value))
			{
				// The format's 28 optional digits match decimal's maximum scale, so no significant
				// fraction digit is lost, and "1,200.50" gives "1200.5".
				return value.ToString("0.############################", CultureInfo.InvariantCulture);
			}
			return str ?? "";
		}
		//价格、面积规整（数值不变，只去掉多余的 0）
		public static string newstr(string str)
		{
			return housestr(str);
		}
		//提醒时间：是日期则返回，否则（如提示文字）返回空
		public static string timestr(string str)
		{
			return isdate(str) ? str.Trim() : "";
		}
		//采集字段整理：去掉空白与 &nbsp;（保留标签，供再次分割）
		public static string sffilstr(string str)
		{
			if (str == null)
			{
				return "";
			}
			// Whitespace, including the full-width space, is deleted entirely, not collapsed.
			return Regex.Replace(str.Replace("&nbsp;", ""), @"[\s\u3000]+", "");
		}
		//采集字段整理：去掉标签、&nbsp;、空白与引号逗号，得纯文本（可重复调用）
		public static string Sfstr(string str)
		{
			if (str == null)
			{
				return "";
			}
			string s = Regex.Replace(str, @"<[^>]*>", "");
			s = s.Replace("&nbsp;", "");
			return Regex.Replace(s, @"[\s\u3000'"",]+", "");
		}
		#endregion

		#region 日期
		//当前时间，与 DateTime.ToString() 相同格式（缓存中的时间也是这一格式）
		public static string GetDateTime()
		{
			return DateTime.Now.ToString();
		}
		//今天日期
		public static string GetDate()
		{
			return DateTime.Now.ToString("yyyy-MM-dd");
		}
		//中文日期，如 2010年1月5日
		public static string GetCnDate(string date)
		{
			DateTime dt;
			if (isNull(date) || !DateTime.TryParse(date, out dt))
			{
				return "";
			}
			return dt.Year + "年" + dt.Month + "月" + dt.Day + "日";
		}
		//列表中的简短日期
		public static string GetBriDate(string date)
		{
			DateTime dt;
			if (isNull(date) || !DateTime.TryParse(date, out dt))
			{
				return "";
			}
			return dt.ToString("yyyy-MM-dd");
		}
		//时:分
		public static string GetHmDate(string date)
		{
			DateTime dt;
			if (isNull(date) || !DateTime.TryParse(date, out dt))
			{
				return "";
			}
			return dt.ToString("HH:mm");
		}
		//标准日期 yyyy-MM-dd，无法解析时抛出异常
		public static string GetStandardDate(string date)
		{
			return DateTime.Parse(date).ToString("yyyy-MM-dd");
		}
		//months 个月前的此刻
		public static string GetDateTimeM(int months)
		{
			// AddMonths clamps the day, so on 31 March months = 1 gives the last day of February.
			return DateTime.Now.AddMonths(-months).ToString("yyyy-MM-dd HH:mm:ss");
		}
		//n 个月前那个月的月初
		public static string mtime(int n)
		{
			// Everything after the month is literal text, so only year and month come from the
			// date: on any day of May, n = 2 gives March 1st of that year with the fixed time
			// part.
			return DateTime.Now.AddMonths(-n).ToString("yyyy-MM-01 00:00:01");
		}
		//加小时
		public static string GetHourTime(string date, int hours)
		{
			DateTime dt;
			if (isNull(date) || !DateTime.TryParse(date, out dt))
			{
				// Empty or unparsable input is returned as it is, null included.
				return date;
			}
			return dt.AddHours(hours).ToString("yyyy-MM-dd HH:mm:ss");
		}
		//加分钟
		public static string GetMinTime(string date, int minutes)
		{
			DateTime dt;
			if (isNull(date) || !DateTime.TryParse(date, out dt))
			{
				return date;
			}
			return dt.AddMinutes(minutes).ToString("yyyy-MM-dd HH:mm:ss");
		}
		//a - b 的整分钟数，任一无法解析时为 0
		public static int StrDateDiffMinu(string a, string b)
		{
			DateTime da, db;
			if (isNull(a) || isNull(b) || !DateTime.TryParse(a, out da) || !DateTime.TryParse(b, out db))
			{
				return 0;
			}
			// The cast truncates toward zero: 90 seconds gives 1 and -90 seconds gives -1.
			return (int)(da - db).TotalMinutes;
		}
		//距今的整天数，无法解析时为 0
		public static int StrDiffDay(string date)
		{
			DateTime dt;
			if (isNull(date) || !DateTime.TryParse(date, out dt))
			{
				return 0;
			}
			return (int)(DateTime.Now - dt).TotalDays;
		}
		//是否已满一个月（空或无法解析也算）
		public static bool DiffMonthTime(string date)
		{
			DateTime dt;
			if (isNull(date) || !DateTime.TryParse(date, out dt))
			{
				return true;
			}
			// AddMonths clamps, so a date of 31 January counts as a month old from the last day of
			// February.
			return dt.AddMonths(1) <= DateTime.Now;
		}
		#endregion
	}
}
