// SQL Server stand-in, part 2 (see Program.cs): runs statements on SQLite and writes their results as TDS tokens.
// T-SQL translated (only what the program sends):
//   if not exists(select * from dbo.sysobjects where name='X' and type='U') CREATE TABLE → CREATE TABLE IF NOT EXISTS
//   dbo. / [dbo].  → removed;  [int] IDENTITY(1,1) NOT NULL PRIMARY KEY → INTEGER PRIMARY KEY AUTOINCREMENT
//   [nvarchar] (n), [ntext] → nvarchar(n)/ntext COLLATE NOCASE;  default(getdate()) → local time text
//   select top N … → select … LIMIT N (in the same parenthesised scope);  getdate(), DateDiff(day|month, a, b)
//   'x' + … + 'y' → ||;  LIKE with T-SQL classes ([..], [^..]), case-insensitive
//   text meeting a datetime column (compared, SET, INSERT … VALUES) → 'yyyy-MM-dd HH:mm:ss.fff', as datetimes are kept;
//   text parameters meeting an int column → numbers ('' is 0);  @names case-insensitive
//   backup database X to disk=P, restore database X from disk=P, select spid from sysprocesses …, Kill N
//   @@IDENTITY → the id of the session's last insert
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

static class Exec
{
	const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
	static readonly Regex RxLiteral = new Regex(@"'((?:[^']|'')*)'");
	static readonly Regex RxKill = new Regex(@"^kill\s+(\d+)$", I);
	static readonly Regex RxSysprocesses = new Regex(@"^select\s+spid\s+from\s+sysprocesses\b.*\bname\s*=\s*(\S+)$", I);
	static readonly Regex RxBackup = new Regex(@"^(backup|restore)\s+database\s+(\S+)\s+(?:to|from)\s+disk\s*=\s*(\S+)$", I);

	/// <summary>Runs a batch (statements split at ';'), one DONE per statement; ps holds RPC parameters (null for a batch).</summary>
	public static void Run(Session s, Tds o, string sql, Dictionary<string, object> ps)
	{
		var lits = new List<string>();
		string[] stmts = RxLiteral.Replace(sql ?? "", m => { lits.Add(m.Groups[1].Value.Replace("''", "'")); return "\x01" + (lits.Count - 1) + "\x02"; })
			.Split(';').Select(x => x.Trim()).Where(x => x.Length > 0).ToArray();
		if (stmts.Length == 0) o.Done(0, 0, 0);
		for (int i = 0; i < stmts.Length; i++)
		{
			int more = i < stmts.Length - 1 ? 0x01 : 0;
			var part = new Tds();
			try
			{
				One(s, part, stmts[i], lits, ps, more);
				o.Append(part);
			}
			catch (Exception e)
			{
				o.Error(e as SqlError ?? new SqlError(50000, 16, e.Message));
				o.Done(0x02 | more, 0, 0);
			}
		}
	}

	static void One(Session s, Tds o, string stmt, List<string> lits, Dictionary<string, object> ps, int more)
	{
		Match m;
		if ((m = RxKill.Match(stmt)).Success)
		{
			int spid = int.Parse(m.Groups[1].Value);
			if (spid == s.Spid) throw new SqlError(6104, 16, "Cannot use KILL to kill your own process.");
			if (!Program.Sessions.TryGetValue(spid, out Session victim)) throw new SqlError(6106, 16, "Process ID " + spid + " is not an active process ID.");
			victim.Close();
			o.Done(more, 0, 0);
		}
		else if ((m = RxSysprocesses.Match(stmt)).Success)
		{
			string db = Arg(m.Groups[1].Value, lits, ps);
			var rows = Program.Sessions.Values.Where(x => x != s && string.Equals(x.Database, db, StringComparison.OrdinalIgnoreCase))
				.Select(x => new object[] { (long)x.Spid }).ToList();
			Result(o, new[] { new Col("spid", "int") }, rows, more);
		}
		else if ((m = RxBackup.Match(stmt)).Success)
		{
			string name = Arg(m.Groups[2].Value, lits, ps), path = Arg(m.Groups[3].Value, lits, ps).Replace('\\', '/'); // a Windows path, as the server reads it
			if (m.Groups[1].Value.Equals("backup", StringComparison.OrdinalIgnoreCase)) Db.Backup(name, path);
			else Db.Restore(name, path, () =>
			{
				foreach (Session x in Program.Sessions.Values)
					if (x != s && string.Equals(x.Database, name, StringComparison.OrdinalIgnoreCase)) x.Close();
			});
			o.Done(more, 0, 0);
		}
		else Db.Get(s.Database).Run(o, stmt, lits, ps, more, s);
	}

	/// <summary>The value of a @parameter, 'literal' or [name] argument.</summary>
	static string Arg(string a, List<string> lits, Dictionary<string, object> ps)
	{
		if (a.StartsWith("@")) return ps != null && ps.TryGetValue(a, out object v) ? Convert.ToString(v, CultureInfo.InvariantCulture)
			: throw new SqlError(137, 15, "Must declare the scalar variable \"" + a + "\".");
		if (a.StartsWith("\x01")) return lits[int.Parse(a.Trim('\x01', '\x02'))];
		return a.Trim('[', ']');
	}

	/// <summary>COLMETADATA, ROWs and DONE of a result set.</summary>
	public static void Result(Tds o, Col[] cols, List<object[]> rows, int more)
	{
		o.B(0x81); o.U16(cols.Length);
		foreach (Col c in cols)
		{
			o.I32(0); o.U16(0x0009);	// user type; flags nullable | updatable-unknown (N-types must be nullable)
			c.Meta(o);
			o.BVar(c.Name);
		}
		foreach (object[] r in rows)
		{
			o.B(0xD1);
			for (int i = 0; i < cols.Length; i++) cols[i].Write(o, r[i]);
		}
		o.Done(0x10 | more, 0xC1, rows.Count);
	}
}

/// <summary>A result column with its SQL Server type: int, bigint, float, datetime, decimal(p,s), nvarchar(n), ntext.</summary>
sealed class Col
{
	public readonly string Name, Kind, Table;
	readonly int len, prec, scale;

	public Col(string name, string decl, string table = "t")
	{
		Name = name; Table = table ?? "t";
		Match m = Regex.Match(decl, @"^\s*(\w+)\s*(?:\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\))?");
		Kind = m.Groups[1].Value.ToLowerInvariant();
		if (Kind == "integer") Kind = "int";
		len = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 4000;
		prec = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 18;
		scale = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0;
	}

	public static bool Known(string decl) => decl != null && new Col("", decl).Kind is "int" or "bigint" or "float" or "datetime" or "decimal" or "nvarchar" or "ntext";

	/// <summary>The type of an expression column (no declared type), from the values SQLite gave.</summary>
	public static string Infer(IEnumerable<object> values)
	{
		bool text = false, real = false, big = false, any = false; int max = 0;
		foreach (object v in values)
		{
			if (v is string s) { text = true; max = Math.Max(max, s.Length); }
			else if (v is double) real = true;
			else if (v is long l) { any = true; big |= l < int.MinValue || l > int.MaxValue; }
		}
		return text ? (max > 4000 ? "ntext" : "nvarchar(4000)") : real ? "float" : any ? (big ? "bigint" : "int") : "nvarchar(4000)";
	}

	public void Meta(Tds o)
	{
		switch (Kind)
		{
			case "int": o.B(0x26); o.B(4); break;
			case "bigint": o.B(0x26); o.B(8); break;
			case "float": o.B(0x6D); o.B(8); break;
			case "datetime": o.B(0x6F); o.B(8); break;
			case "decimal": o.B(0x6A); o.B(17); o.B(prec); o.B(scale); break;
			case "nvarchar": o.B(0xE7); o.U16(Math.Min(len, 4000) * 2); o.Bytes(Tds.Collation); break;
			default: o.B(0x63); o.I32(0x7FFFFFFE); o.Bytes(Tds.Collation); o.B(1); o.USVar(Table); break;	// ntext
		}
	}

	public void Write(Tds o, object v)
	{
		bool isNull = v == null || v is DBNull;
		switch (Kind)
		{
			case "int":
				if (isNull) { o.B(0); break; }
				long l = Long(v);
				if (l < int.MinValue || l > int.MaxValue) throw new SqlError(8115, 16, "Arithmetic overflow error converting expression to data type int.");
				o.B(4); o.I32((int)l);
				break;
			case "bigint":
				if (isNull) o.B(0); else { o.B(8); o.I64(Long(v)); }
				break;
			case "float":
				if (isNull) o.B(0); else { o.B(8); o.I64(BitConverter.DoubleToInt64Bits(Convert.ToDouble(v, CultureInfo.InvariantCulture))); }
				break;
			case "datetime":
			{
				DateTime? d = isNull ? null : v is string s ? Db.ParseDate(s) : null;
				if (isNull) { o.B(0); break; }
				if (d == null) throw new SqlError(241, 16, "Conversion failed when converting date and/or time from character string.");
				int days = (d.Value.Date - new DateTime(1900, 1, 1)).Days;
				long ticks = (long)Math.Round(d.Value.TimeOfDay.TotalMilliseconds * 0.3);
				if (ticks >= 25920000) { days++; ticks = 0; }
				o.B(8); o.I32(days); o.I32((int)ticks);
				break;
			}
			case "decimal":
			{
				if (isNull) { o.B(0); break; }
				decimal d;
				try { d = v is string s ? decimal.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture) : Convert.ToDecimal(v, CultureInfo.InvariantCulture); }
				catch (Exception) { throw new SqlError(8114, 16, "Error converting data type nvarchar to numeric."); }
				int[] bits = decimal.GetBits(decimal.Truncate(Math.Round(Math.Abs(d), scale, MidpointRounding.AwayFromZero) * (decimal)Math.Pow(10, scale)));
				o.B(17); o.B(d < 0 ? 0 : 1); o.I32(bits[0]); o.I32(bits[1]); o.I32(bits[2]); o.I32(0);
				break;
			}
			case "nvarchar":
				if (isNull) { o.U16(0xFFFF); break; }
				byte[] b = Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
				o.U16(b.Length); o.Bytes(b);
				break;
			default:	// ntext: text pointer, timestamp, length, UTF-16
				if (isNull) { o.B(0); break; }
				byte[] t = Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
				o.B(16); o.Bytes(Enumerable.Repeat((byte)1, 24).ToArray()); o.I32(t.Length); o.Bytes(t);
				break;
		}
	}

	static long Long(object v)
	{
		if (v is long l) return l;
		if (v is double d) return (long)d;
		string s = Convert.ToString(v, CultureInfo.InvariantCulture);
		return long.TryParse(s.Trim(), out l) ? l : throw new SqlError(245, 16, "Conversion failed when converting the nvarchar value '" + s + "' to data type int.");
	}
}

/// <summary>One database: a SQLite file, its declared column types, and a lock that runs one statement at a time.</summary>
sealed class Db
{
	const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
	const string Now = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";
	static readonly Dictionary<string, Db> All = new Dictionary<string, Db>(StringComparer.OrdinalIgnoreCase);
	static readonly Regex RxIfNotExists = new Regex(@"^if\s+not\s+exists\s*\(\s*select\s+\*\s+from\s+(?:\[?dbo\]?\.)?\[?sysobjects\]?\s+where\s+name\s*=\s*\x01\d+\x02\s+and\s+type\s*=\s*\x01\d+\x02\s*\)\s*create\s+table\s+", I);
	static readonly Regex RxDbo = new Regex(@"\[dbo\]\.|\bdbo\.", I);
	static readonly Regex RxIdentity = new Regex(@"\[int\]\s*identity\s*\(\s*\d+\s*,\s*\d+\s*\)\s*not\s+null\s+primary\s+key", I);
	static readonly Regex RxTextType = new Regex(@"\[(nvarchar)\]\s*(\(\s*\d+\s*\))|\[(ntext)\]", I);
	static readonly Regex RxDecimal = new Regex(@"\[decimal\]\s*\(\s*(\d+)\s*,\s*(\d+)\s*\)", I);
	static readonly Regex RxPlainType = new Regex(@"\[(int|datetime)\]", I);
	static readonly Regex RxDefaultNow = new Regex(@"default\s*\(\s*getdate\s*\(\s*\)\s*\)", I);
	static readonly Regex RxDateDiff = new Regex(@"\bdatediff\s*\(\s*(\w+)\s*,", I);
	static readonly Regex RxTop = new Regex(@"\Gselect\s+top\s+(\d+)\s+", I);
	static readonly Regex RxPlusAfter = new Regex(@"\x02\s*\+"), RxPlusBefore = new Regex(@"\+\s*\x01");
	static readonly Regex RxCompare = new Regex(@"\[?(\w+)\]?\s*(?:=|<>|!=|<=|>=|<|>)\s*(@\w+|\x01\d+\x02)");
	static readonly Regex RxInsert = new Regex(@"^insert\s+into\s+[^(]+\(([^)]*)\)\s*values\s*\((.*)\)$", I);
	static readonly Regex RxParam = new Regex(@"@\w+");
	static readonly Regex RxMasked = new Regex(@"\x01(\d+)\x02");
	static readonly ConcurrentDictionary<string, Regex> Likes = new ConcurrentDictionary<string, Regex>();
	static readonly string[] DateFormats =
	{
		"yyyy-M-d H:m:s.FFFFFFF", "yyyy-M-d H:m:s", "yyyy-M-d H:m", "yyyy-M-d", "yyyy-M-dTH:m:s.FFFFFFF", "yyyy-M-dTH:m:s",
		"yyyy/M/d H:m:s.FFFFFFF", "yyyy/M/d H:m:s", "yyyy/M/d H:m", "yyyy/M/d", "yyyyMMdd", "yyyyMMdd H:m:s",
		"M/d/yyyy h:m:s tt", "M/d/yyyy h:m tt", "M/d/yyyy H:m:s.FFFFFFF", "M/d/yyyy H:m:s", "M/d/yyyy H:m", "M/d/yyyy"
	};

	readonly SqliteConnection conn;
	Dictionary<string, Dictionary<string, string>> tables;	// table → column → declared type
	Dictionary<string, string> columns;	// column → declared type (the program's column names are unique per table prefix)

	Db(string file)
	{
		conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Pooling = false }.ToString());
		conn.Open();
		conn.CreateFunction("getdate", () => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
		conn.CreateFunction("datediff", (string unit, string a, string b) => DateDiff(unit, a, b));
		conn.CreateFunction("like", (string pattern, string value) => Like(pattern, value));
		LoadSchema();
	}

	static string FileOf(string name) => Path.Combine(Program.DataDir, name.ToLowerInvariant() + ".db");

	public static Db Get(string name)
	{
		lock (All)
		{
			if (!All.TryGetValue(name, out Db db)) All[name] = db = new Db(FileOf(name));
			return db;
		}
	}

	void LoadSchema()
	{
		tables = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
		columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		var names = new List<string>();
		using (var c = conn.CreateCommand())
		{
			c.CommandText = "select name from sqlite_master where type='table'";
			using (var r = c.ExecuteReader()) while (r.Read()) names.Add(r.GetString(0));
		}
		foreach (string t in names)
		{
			var cols = tables[t] = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			using (var c = conn.CreateCommand())
			{
				c.CommandText = "PRAGMA table_info(\"" + t.Replace("\"", "\"\"") + "\")";
				using (var r = c.ExecuteReader()) while (r.Read()) cols[r.GetString(1)] = columns[r.GetString(1)] = r.GetString(2);
			}
		}
	}

	/// <summary>Translates and runs one statement; writes its result set or DONE (with the count for DML).</summary>
	public void Run(Tds o, string stmt, List<string> lits, Dictionary<string, object> ps, int more, Session s)
	{
		lock (this)
		{
			stmt = Regex.Replace(stmt, @"@@identity\b", s.Identity.ToString(CultureInfo.InvariantCulture), RegexOptions.IgnoreCase);
			foreach (Match pm in RxParam.Matches(stmt))
				if (ps == null || !ps.ContainsKey(pm.Value))
					throw ps == null ? new SqlError(137, 15, "Must declare the scalar variable \"" + pm.Value + "\".")
						: new SqlError(8178, 16, "The parameterized query expects the parameter '" + pm.Value + "', which was not supplied.");
			var meets = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);	// @param → type of the column it meets
			string sql = Translate(stmt, lits, meets);
			string verb = Regex.Match(sql, @"^\w+").Value.ToLowerInvariant();
			try
			{
				using (var cmd = conn.CreateCommand())
				{
					cmd.CommandText = sql;
					foreach (var p in ps ?? new Dictionary<string, object>()) cmd.Parameters.AddWithValue(p.Key.ToLowerInvariant(), Bind(p.Value, meets.GetValueOrDefault(p.Key)));
					using (var r = cmd.ExecuteReader())
					{
						if (r.FieldCount > 0)
						{
							DataTable schema = r.GetSchemaTable();
							var rows = new List<object[]>();
							while (r.Read())
							{
								var row = new object[r.FieldCount];
								r.GetValues(row);
								rows.Add(row);
							}
							var cols = new Col[r.FieldCount];
							for (int i = 0; i < cols.Length; i++)
							{
								string table = schema.Rows[i]["BaseTableName"] as string, column = schema.Rows[i]["BaseColumnName"] as string, name = r.GetName(i);
								string decl = table != null && column != null && tables.TryGetValue(table, out var tc) && tc.TryGetValue(column, out string d) ? d : null;
								if (!Col.Known(decl)) decl = name.StartsWith("count(", StringComparison.OrdinalIgnoreCase) ? "int" : Col.Infer(rows.Select(x => x[i]));
								cols[i] = new Col(name.Contains('(') ? "" : name, decl, table);	// SQL Server leaves expressions unnamed
							}
							Exec.Result(o, cols, rows, more);
						}
						else if (verb == "insert" || verb == "update" || verb == "delete")
							o.Done(0x10 | more, verb == "insert" ? 0xC3 : verb == "update" ? 0xC5 : 0xC4, r.RecordsAffected);
						else o.Done(more, 0, 0);
					}
					if (verb == "insert")
					{
						cmd.CommandText = "select last_insert_rowid()";
						cmd.Parameters.Clear();
						s.Identity = (long)cmd.ExecuteScalar();
					}
				}
			}
			catch (SqliteException e) { throw Map(e.Message); }
			finally
			{
				if (verb == "create" || verb == "alter" || verb == "drop") LoadSchema();
			}
		}
	}

	/// <summary>SQLite's message as the SQL Server error the program would have seen.</summary>
	static SqlError Map(string msg)
	{
		Match m;
		if ((m = Regex.Match(msg, @"no such table: ([^']+)")).Success) return new SqlError(208, 16, "Invalid object name '" + m.Groups[1].Value + "'.");
		if ((m = Regex.Match(msg, @"no such column: ([^']+)")).Success) return new SqlError(207, 16, "Invalid column name '" + m.Groups[1].Value + "'.");
		if ((m = Regex.Match(msg, "near \"([^\"]*)\": syntax error")).Success) return new SqlError(102, 15, "Incorrect syntax near '" + m.Groups[1].Value + "'.");
		if (msg.Contains("incomplete input")) return new SqlError(102, 15, "Incorrect syntax near the end of the statement.");
		return new SqlError(50000, 16, msg);
	}

	/// <summary>The T-SQL constructs the program sends, in SQLite's dialect (literals are masked as \x01N\x02).</summary>
	string Translate(string s, List<string> lits, Dictionary<string, string> meets)
	{
		s = RxDbo.Replace(RxIfNotExists.Replace(s, "CREATE TABLE IF NOT EXISTS "), "");
		if (s.StartsWith("create table", StringComparison.OrdinalIgnoreCase))
		{
			s = RxIdentity.Replace(s, "INTEGER PRIMARY KEY AUTOINCREMENT");
			s = RxTextType.Replace(s, m => (m.Groups[1].Success ? m.Groups[1].Value + Regex.Replace(m.Groups[2].Value, @"\s", "") : m.Groups[3].Value) + " COLLATE NOCASE");
			s = RxDecimal.Replace(s, "decimal($1,$2)");
			s = RxPlainType.Replace(s, "$1");
			s = RxDefaultNow.Replace(s, "DEFAULT (" + Now + ")");
		}
		s = RxDateDiff.Replace(RxParam.Replace(s, m => m.Value.ToLowerInvariant()), "datediff('$1',");	// @names are case-insensitive
		s = RxPlusBefore.Replace(RxPlusAfter.Replace(s, "\x02 ||"), "|| \x01");
		s = Top(s);

		// A value that meets a column (compared, SET, INSERT … VALUES) is converted as SQL Server converts it:
		// text for a datetime column to one sortable form, text parameters for an int column to a number.
		void Mark(string column, string v)
		{
			string type = new Col("", columns.GetValueOrDefault(column) ?? "").Kind;
			if (type != "datetime" && type != "int") return;
			if (v.StartsWith("@")) meets[v] = type;
			else if (type == "datetime" && RxMasked.Match(v) is Match lm && lm.Success && lm.Index == 0)
			{
				int n = int.Parse(lm.Groups[1].Value);
				lits[n] = Canonical(lits[n]);
			}
		}
		foreach (Match m in RxCompare.Matches(s)) Mark(m.Groups[1].Value, m.Groups[2].Value);
		Match ins = RxInsert.Match(s);
		if (ins.Success)
		{
			string[] cols = ins.Groups[1].Value.Split(',');
			List<string> vals = SplitTop(ins.Groups[2].Value);
			for (int i = 0; i < Math.Min(cols.Length, vals.Count); i++) Mark(cols[i].Trim().Trim('[', ']'), vals[i].Trim());
		}
		return RxMasked.Replace(s, m => "'" + lits[int.Parse(m.Groups[1].Value)].Replace("'", "''") + "'");
	}

	/// <summary>"select top N …" → "select … LIMIT N", the LIMIT going to the end of the same parenthesised scope.</summary>
	static string Top(string s)
	{
		var sb = new StringBuilder();
		var limits = new List<string> { null };
		for (int i = 0; i < s.Length; i++)
		{
			Match m;
			if (s[i] == '[')
			{
				int j = s.IndexOf(']', i);
				if (j < 0) j = s.Length - 1;
				sb.Append(s, i, j - i + 1); i = j;
			}
			else if (s[i] == '(') { limits.Add(null); sb.Append('('); }
			else if (s[i] == ')' && limits.Count > 1)
			{
				if (limits[^1] != null) sb.Append(" LIMIT ").Append(limits[^1]);
				limits.RemoveAt(limits.Count - 1);
				sb.Append(')');
			}
			else if ((i == 0 || !char.IsLetterOrDigit(s[i - 1])) && (m = RxTop.Match(s, i)).Success)
			{
				limits[^1] = m.Groups[1].Value;
				sb.Append("select ");
				i += m.Length - 1;
			}
			else sb.Append(s[i]);
		}
		if (limits[0] != null) sb.Append(" LIMIT ").Append(limits[0]);
		return sb.ToString();
	}

	/// <summary>Splits at commas that are not inside parentheses.</summary>
	static List<string> SplitTop(string s)
	{
		var parts = new List<string>();
		int depth = 0, start = 0;
		for (int i = 0; i < s.Length; i++)
		{
			if (s[i] == '(') depth++;
			else if (s[i] == ')') depth--;
			else if (s[i] == ',' && depth == 0) { parts.Add(s.Substring(start, i - start)); start = i + 1; }
		}
		parts.Add(s.Substring(start));
		return parts;
	}

	/// <summary>RPC values as SQLite binds them: datetimes (and text meeting a datetime column) in canonical form,
	/// text meeting an int column as a number ('' is 0).</summary>
	static object Bind(object v, string meets)
	{
		if (v is DateTime d) return d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
		if (v is decimal m) return (double)m;
		if (v is string s && meets == "datetime") return Canonical(s);
		if (v is string t && meets == "int")
			return t.Trim().Length == 0 ? 0L : long.TryParse(t.Trim(), out long l) ? l
				: throw new SqlError(245, 16, "Conversion failed when converting the varchar value '" + t + "' to data type int.");
		return v;
	}

	/// <summary>Accepts the forms SQL Server (us_english) and the program's DateTime.ToString produce.</summary>
	public static DateTime? ParseDate(string s) =>
		DateTime.TryParseExact(s.Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out DateTime d) ? d : null;

	static string Canonical(string s)
	{
		if (s.Trim().Length == 0) return "1900-01-01 00:00:00.000";	// SQL Server reads '' as 1900-01-01
		DateTime? d = ParseDate(s);
		if (d == null) throw new SqlError(241, 16, "Conversion failed when converting date and/or time from character string.");
		return d.Value.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
	}

	/// <summary>T-SQL DATEDIFF counts the day or month boundaries crossed between a and b.</summary>
	static long? DateDiff(string unit, string a, string b)
	{
		DateTime? x = a == null ? null : ParseDate(a), y = b == null ? null : ParseDate(b);
		if (x == null || y == null) return null;
		switch (unit.ToLowerInvariant())
		{
			case "day": case "dd": case "d": return (y.Value.Date - x.Value.Date).Days;
			case "month": case "mm": case "m": return (y.Value.Year - x.Value.Year) * 12 + y.Value.Month - x.Value.Month;
			default: throw new ArgumentException("'" + unit + "' is not a recognized datediff option.");
		}
	}

	/// <summary>T-SQL LIKE: % _ [abc] [a-z] [^0-9], case-insensitive.</summary>
	static bool? Like(string pattern, string value)
	{
		if (pattern == null || value == null) return null;
		Regex rx = Likes.GetOrAdd(pattern, p =>
		{
			var sb = new StringBuilder("^");
			for (int i = 0; i < p.Length; i++)
			{
				int j = p[i] == '[' ? p.IndexOf(']', i + 2) : -1;
				if (p[i] == '%') sb.Append(".*");
				else if (p[i] == '_') sb.Append('.');
				else if (j > 0)
				{
					string cls = p.Substring(i + 1, j - i - 1);
					bool not = cls.StartsWith("^");
					sb.Append(not ? "[^" : "[").Append((not ? cls.Substring(1) : cls).Replace("\\", "\\\\").Replace("[", "\\[")).Append(']');
					i = j;
				}
				else sb.Append(Regex.Escape(p[i].ToString()));
			}
			return new Regex(sb.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
		});
		return rx.IsMatch(value);
	}

	/// <summary>backup database X to disk=P: a copy of X's SQLite file at P (the path used as given).</summary>
	public static void Backup(string name, string path)
	{
		if (!File.Exists(FileOf(name))) throw new SqlError(911, 16, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
		Db db = Get(name);
		lock (db)
		{
			try
			{
				using (var dest = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString()))
				{
					dest.Open();
					db.conn.BackupDatabase(dest);
				}
			}
			catch (SqliteException e) { throw new SqlError(3201, 16, "Cannot open backup device '" + path + "'. Operating system error: " + e.Message); }
		}
	}

	/// <summary>restore database X from disk=P: the other sessions on X closed, X's content replaced by the backup at P.</summary>
	public static void Restore(string name, string path, Action closeOthers)
	{
		if (!File.Exists(path)) throw new SqlError(3201, 16, "Cannot open backup device '" + path + "'. Operating system error 2(The system cannot find the file specified.).");
		var head = new byte[16];
		using (var f = File.OpenRead(path)) f.ReadAtLeast(head, 16, false);
		if (Encoding.ASCII.GetString(head) != "SQLite format 3\0")
			throw new SqlError(3241, 16, "The media family on device '" + path + "' is incorrectly formed. SQL Server cannot process this media family.");
		closeOthers();
		Db db = Get(name);
		lock (db)
		{
			using (var src = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadOnly, Pooling = false }.ToString()))
			{
				src.Open();
				src.BackupDatabase(db.conn);
			}
			db.LoadSchema();
		}
	}
}
