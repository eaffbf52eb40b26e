// Stand-in for Microsoft SQL Server. It is not a product: it serves only what Qualevel.exe and Update.exe send
// through Mono's System.Data.SqlClient on a machine where SQL Server cannot be had.
//
// What it supports:
// - TDS 7.4 on 127.0.0.1, several sessions at once (one thread each): PRELOGIN (encryption not supported),
//   LOGIN7 (any user and password; answered with the Chinese_PRC_CI_AS collation, so VarChar parameters arrive
//   in GBK), SQL batches, RPC sp_executesql with Int, VarChar, NVarChar, NText, Decimal and DateTime parameters,
//   the RESETCONNECTION flag (a session keeps no state to reset: its database never changes) and ATTENTION.
// - Every statement runs on SQLite (Microsoft.Data.Sqlite), one file <data folder>/<database name>.db per
//   Initial Catalog, made on first use, after Database.cs translates the T-SQL the program sends.
// - Results carry the declared SQL Server types (int, datetime, decimal(p,s), nvarchar, ntext; count(*) as int),
//   ExecuteNonQuery gets the rows affected, a failing statement gets an ERROR token (a SqlException).
//
// Start it from the repository root (it prints "listening on 127.0.0.1:PORT" when ready and runs until stopped):
//   dotnet run --project stubs/SqlServer -- [PORT] [DATA_FOLDER]
// or, once built (dotnet build stubs/SqlServer):
//   dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll [PORT] [DATA_FOLDER]
// PORT (digits) defaults to 1433, DATA_FOLDER to ./sqldata. The program connects with
//   Server=127.0.0.1,PORT; Initial Catalog=NAME;User ID=sa;Password='x'
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

static class Program
{
	public static readonly ConcurrentDictionary<int, Session> Sessions = new ConcurrentDictionary<int, Session>();
	public static string DataDir = "sqldata";
	static int lastSpid = 50;

	static void Main(string[] args)
	{
		int port = 1433;
		foreach (string a in args)
			if (int.TryParse(a, out int p)) port = p; else DataDir = a;
		Directory.CreateDirectory(DataDir);
		Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
		var listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine("listening on 127.0.0.1:" + port + ", data in " + Path.GetFullPath(DataDir));
		for (;;)
		{
			var s = new Session(listener.AcceptTcpClient(), Interlocked.Increment(ref lastSpid));
			Sessions[s.Spid] = s;
			new Thread(s.Run) { IsBackground = true }.Start();
		}
	}
}

/// <summary>An error sent to the client as an ERROR token (class 11-16 makes Mono throw SqlException).</summary>
sealed class SqlError : Exception
{
	public readonly int Number; public readonly byte Class;
	public SqlError(int number, byte cls, string message) : base(message) { Number = number; Class = cls; }
}

/// <summary>Builds the token stream of one reply (little-endian).</summary>
sealed class Tds
{
	public readonly MemoryStream Ms = new MemoryStream();
	public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };	// Chinese_PRC_CI_AS, code page 936

	public void B(int b) => Ms.WriteByte((byte)b);
	public void U16(int v) { B(v); B(v >> 8); }
	public void I32(int v) { U16(v); U16(v >> 16); }
	public void I64(long v) { I32((int)v); I32((int)(v >> 32)); }
	public void Bytes(byte[] b) => Ms.Write(b, 0, b.Length);
	public void BVar(string s) { B(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
	public void USVar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
	public void Append(Tds t) => t.Ms.WriteTo(Ms);

	/// <summary>A token whose body starts with a USHORT length.</summary>
	public void Token(int type, Action<Tds> body)
	{
		var t = new Tds();
		body(t);
		B(type); U16((int)t.Ms.Length); Append(t);
	}

	/// <summary>DONE (0xFD): status 0x01 more, 0x02 error, 0x10 count, 0x20 attention; curcmd 0xC1 select,
	/// 0xC3 insert, 0xC4 delete, 0xC5 update.</summary>
	public void Done(int status, int curcmd, long count) { B(0xFD); U16(status); U16(curcmd); I64(count); }

	public void Error(SqlError e) => Token(0xAA, t =>
	{
		t.I32(e.Number); t.B(1); t.B(e.Class); t.USVar(e.Message); t.BVar("stand-in"); t.BVar(""); t.I32(1);
	});
}

/// <summary>One client connection: reads TDS messages and answers each with one reply message.</summary>
sealed class Session
{
	public readonly int Spid;
	public string Database = "master";
	/// <summary>@@IDENTITY: the id of the session's last insert.</summary>
	public long Identity;
	readonly TcpClient client;
	readonly NetworkStream stream;

	// The PRELOGIN reply: VERSION 11.0.3000, ENCRYPTION = 0x02 (not supported), INSTOPT ok, THREADID empty, MARS off.
	static readonly byte[] Prelogin =
	{
		0x00, 0x00, 0x1A, 0x00, 0x06, 0x01, 0x00, 0x20, 0x00, 0x01, 0x02, 0x00, 0x21, 0x00, 0x01,
		0x03, 0x00, 0x22, 0x00, 0x00, 0x04, 0x00, 0x22, 0x00, 0x01, 0xFF,
		0x0B, 0x00, 0x0B, 0xB8, 0x00, 0x00, 0x02, 0x00, 0x00
	};

	public Session(TcpClient c, int spid) { client = c; stream = c.GetStream(); Spid = spid; }

	public void Run()
	{
		try
		{
			for (;;)
			{
				byte[] msg = Read(out byte type);
				if (msg == null) return;
				var o = new Tds();
				switch (type)
				{
					case 0x12: o.Bytes(Prelogin); break;
					case 0x10: Login(msg, o); break;
					case 0x01: Exec.Run(this, o, Encoding.Unicode.GetString(msg, BitConverter.ToInt32(msg, 0), msg.Length - BitConverter.ToInt32(msg, 0)), null); break;
					case 0x03: Rpc(msg, o); break;
					case 0x06: o.Done(0x20, 0, 0); break;
					default: return;
				}
				Send(o.Ms.ToArray());
			}
		}
		catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
		catch (Exception e) { Console.Error.WriteLine("session " + Spid + ": " + e); }
		finally { Close(); }
	}

	public void Close()
	{
		Program.Sessions.TryRemove(Spid, out _);
		client.Close();
	}

	/// <summary>Reads one message (packets up to the one with status EOM); null when the client has gone.</summary>
	byte[] Read(out byte type)
	{
		var body = new MemoryStream();
		var h = new byte[8];
		type = 0;
		for (;;)
		{
			try { stream.ReadExactly(h); } catch (EndOfStreamException) { return null; }
			type = h[0];
			var p = new byte[(h[2] << 8 | h[3]) - 8];
			stream.ReadExactly(p);
			body.Write(p);
			if ((h[1] & 0x01) != 0) return body.ToArray();
		}
	}

	/// <summary>Sends a reply (type 0x04) in packets of at most 4096 bytes.</summary>
	void Send(byte[] data)
	{
		int off = 0;
		byte id = 0;
		do
		{
			int n = Math.Min(4088, data.Length - off);
			var pk = new byte[n + 8];
			pk[0] = 0x04; pk[1] = (byte)(off + n == data.Length ? 1 : 0);
			pk[2] = (byte)((n + 8) >> 8); pk[3] = (byte)(n + 8);
			pk[4] = (byte)(Spid >> 8); pk[5] = (byte)Spid; pk[6] = ++id;
			Buffer.BlockCopy(data, off, pk, 8, n);
			stream.Write(pk);
			off += n;
		} while (off < data.Length);
	}

	/// <summary>LOGIN7: takes the database name; any user and password are accepted.</summary>
	void Login(byte[] m, Tds o)
	{
		int at = BitConverter.ToUInt16(m, 68), len = BitConverter.ToUInt16(m, 70);
		if (len > 0) Database = Encoding.Unicode.GetString(m, at, len * 2);
		Db.Get(Database);
		o.Token(0xE3, t => { t.B(1); t.BVar(Database); t.BVar("master"); });
		o.Token(0xE3, t => { t.B(7); t.B(5); t.Bytes(Tds.Collation); t.B(0); });
		o.Token(0xAD, t => { t.B(1); t.Bytes(new byte[] { 0x74, 0, 0, 4 }); t.BVar("SQL Server stand-in"); t.Bytes(new byte[] { 11, 0, 0x0B, 0xB8 }); });
		o.Done(0, 0, 0);
	}

	/// <summary>RPC: sp_executesql (ProcID 10) with @stmt, @params and the parameter values.</summary>
	void Rpc(byte[] m, Tds o)
	{
		int p = BitConverter.ToInt32(m, 0);
		if (BitConverter.ToUInt16(m, p) != 0xFFFF || BitConverter.ToUInt16(m, p + 2) != 10)
		{
			o.Error(new SqlError(2812, 16, "Only sp_executesql is served.")); o.Done(0x02, 0, 0);
			return;
		}
		p += 6;	// ProcID switch, ProcID, option flags
		string stmt = null;
		var ps = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		try
		{
			for (int i = 0; p < m.Length; i++)
			{
				string name = Encoding.Unicode.GetString(m, p + 1, m[p] * 2);
				p += 1 + m[p] * 2;
				byte status = m[p++];
				object v = Value(m, ref p);
				if (i == 0) stmt = v as string;
				else if (i > 1 && (status & 0x02) == 0) ps[name] = v;	// status 0x02 (default): not supplied
			}
		}
		catch (SqlError e) { o.Error(e); o.Done(0x02, 0, 0); return; }
		Exec.Run(this, o, stmt, ps);
	}

	/// <summary>Reads TYPE_INFO and value of one RPC parameter; strings as string, NULL as DBNull.</summary>
	static object Value(byte[] m, ref int p)
	{
		byte type = m[p++];
		switch (type)
		{
			case 0x26:	// INTN
			{
				int len = m[p + 1]; p += 2;
				long v = len == 1 ? m[p] : len == 2 ? BitConverter.ToInt16(m, p) : len == 4 ? BitConverter.ToInt32(m, p) : len == 8 ? BitConverter.ToInt64(m, p) : 0;
				p += len;
				return len == 0 ? DBNull.Value : v;
			}
			case 0x6F:	// DATETIMN: days since 1900-01-01, 1/300 s since midnight
			{
				int len = m[p + 1]; p += 2;
				if (len == 0) return DBNull.Value;
				var d = new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(m, p)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(m, p + 4) * 10 / 3.0));
				p += 8;
				return d;
			}
			case 0x6A:
			case 0x6C:	// DECIMALN / NUMERICN: maxlen, precision, scale; value: len, sign, magnitude
			{
				byte scale = m[p + 2];
				int len = m[p + 3]; p += 4;
				if (len == 0) return DBNull.Value;
				var mag = new byte[16];
				Buffer.BlockCopy(m, p + 1, mag, 0, len - 1);
				var v = new decimal(BitConverter.ToInt32(mag, 0), BitConverter.ToInt32(mag, 4), BitConverter.ToInt32(mag, 8), m[p] == 0, scale);
				p += len;
				return v;
			}
			case 0xE7:	// NVARCHAR
			case 0xA7:	// BIGVARCHAR, in the collation's code page (GBK)
			case 0xAF:	// BIGCHAR
			{
				Encoding enc = type == 0xE7 ? Encoding.Unicode : Encoding.GetEncoding(936);
				int max = BitConverter.ToUInt16(m, p); p += 7;	// maxlen, collation
				byte[] b;
				if (max == 0xFFFF)	// (max): PLP chunks
				{
					ulong total = BitConverter.ToUInt64(m, p); p += 8;
					if (total == ulong.MaxValue) return DBNull.Value;
					var ms = new MemoryStream();
					for (int n; (n = BitConverter.ToInt32(m, p)) != 0; p += 4 + n) ms.Write(m, p + 4, n);
					p += 4;
					b = ms.ToArray();
				}
				else
				{
					int len = BitConverter.ToUInt16(m, p); p += 2;
					if (len == 0xFFFF) return DBNull.Value;
					b = new byte[len]; Buffer.BlockCopy(m, p, b, 0, len); p += len;
				}
				return enc.GetString(b);
			}
			case 0x63:	// NTEXT
			{
				p += 9;	// maxlen, collation
				int len = BitConverter.ToInt32(m, p); p += 4;
				if (len == -1) return DBNull.Value;
				string s = Encoding.Unicode.GetString(m, p, len); p += len;
				return s;
			}
			default:
				throw new SqlError(8009, 16, "The parameter type 0x" + type.ToString("X2") + " is not served.");
		}
	}
}
