/*
 * Runs SQL Server queries and commands for the data layer; every query method builds its own
 * SqlConnection from the connection string in Utils.conn. GettopList and Getsealist fill DataSets
 * from text queries or stored procedures, whole or one page at a time; Getnumber reads a single
 * int; RowDeleting and ExecuteNonQuery execute statements. ExecuteUpdate and ExecuteInsert execute
 * a statement and then read back one row of a table named with Utils.prefix, on the same
 * connection. Parameters arrive as DbParameter arrays, usually built by MakeInParam, and every
 * element must be a SqlParameter.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using Qualevel.Common;
using System.Data.OleDb;

/// <summary>
/// 数据库操作类 sqlServer版 支持可变参数
/// </summary>
namespace Qualevel.Data
{
    /// <summary>
    /// Holds no fields, so calls share nothing but Utils.conn and Utils.prefix.
    /// </summary>
    internal class DbHelper
    {

        /// <summary>
        /// 返回List DataSet
        /// 没有参数化 用于简单的查询语句
        /// </summary>
        public static DataSet GettopList(string sqlstr)
        {
            // Fill opens the closed connection itself and closes it afterwards, so no explicit
            // Open is needed before it.
            SqlConnection conn = new SqlConnection(Utils.conn);
            SqlDataAdapter sda = new SqlDataAdapter(sqlstr, conn);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            conn.Close();
            return ds;
        }

        /// <summary>
        /// 返回 DataSet
        /// 没有分页功能 有参数查询 用于一次性取出所有记录集的函数
        /// </summary>
        public static DataSet GettopList(string sqlstr, DbParameter[] parms)
        {
            DbParameter[] cmdParms = parms;
            SqlConnection conn = new SqlConnection(Utils.conn);
            SqlCommand comm = new SqlCommand(sqlstr, conn);
            // Each DbParameter is cast to SqlParameter, so a parameter from another provider
            // throws InvalidCastException. A SqlParameter already added to another command's
            // collection throws ArgumentException, so build a fresh array for every call.
            foreach (SqlParameter parm in cmdParms)
                comm.Parameters.Add(parm);
            SqlDataAdapter sda = new SqlDataAdapter(comm);
            sda.SelectCommand = comm;
            DataSet ds = new DataSet();
            sda.Fill(ds);
            conn.Close();
            return ds;
        }

        /// <summary>
        /// 返回 DataSet
        /// 存储过程 有参数 带有分页功能
        /// </summary>
        public static DataSet GettopList(string sqlstr, DbParameter[] parms, int currentpage, int pagesize)
        {
            int k;
            DbParameter[] cmdParms = parms;
            SqlConnection strcon = new SqlConnection(Utils.conn);
            SqlDataAdapter da = new SqlDataAdapter(sqlstr, strcon);
            // Here sqlstr is the name of a stored procedure, not a SQL statement.
            da.SelectCommand.CommandType = CommandType.StoredProcedure;
            // Converts the 1-based page number to a zero-based starting row. Page 3 with pagesize
            // 10 gives k = 20, so rows 21 to 30 come back; page 0 gives k = 0, the first page.
            if (currentpage < 1)
            {
                k = currentpage * pagesize;
            }
            else
            {
                k = (currentpage - 1) * pagesize;
            }
            foreach (SqlParameter parm in cmdParms)
                da.SelectCommand.Parameters.Add(parm);
            DataSet ds = new DataSet();
            // Fill skips the first k rows as it reads and keeps at most pagesize more, so the
            // server still sends the skipped rows; the result lands in a table named "table1".
            da.Fill(ds, k, pagesize, "table1");
            strcon.Close();
            return ds;

        }

        /// <summary>
        /// 返回 DataSet
        /// 存储过程 没有分页功能 只取前 pagesize 条
        /// </summary>
        public static DataSet GettopList(string sqlstr, DbParameter[] parms, int pagesize)
        {
            DbParameter[] cmdParms = parms;
            SqlConnection strcon = new SqlConnection(Utils.conn);

            SqlDataAdapter da = new SqlDataAdapter(sqlstr, strcon);
            da.SelectCommand.CommandType = CommandType.StoredProcedure;

            foreach (SqlParameter parm in cmdParms)
                da.SelectCommand.Parameters.Add(parm);

            DataSet ds = new DataSet();
            // Starts at row 0 every time, so this returns only the first pagesize rows of the
            // procedure's result.
            da.Fill(ds, 0, pagesize, "table1");
            strcon.Close();
            return ds;
        }

        /// <summary>
        /// 返回 DataSet
        /// 没有参数化 用于简单的查询语句
        /// </summary>
        public static DataSet Getsealist(string sqlstr)
        {
            SqlConnection thisconn = new SqlConnection(Utils.conn);
            SqlDataAdapter myda = new SqlDataAdapter(sqlstr, thisconn);
            DataSet ds = new DataSet();
            myda.Fill(ds);
            thisconn.Close();
            return ds;
        }

        /// <summary>
        /// 返回 DataSet
        /// 没有分页功能 有参数查询 用于一次性取出所有记录集的函数
        /// </summary>
        public static DataSet Getsealist(string sqlstr, DbParameter[] parms)
        {
            DbParameter[] cmdParms = parms;
            SqlConnection conn = new SqlConnection(Utils.conn);
            SqlCommand comm = new SqlCommand(sqlstr, conn);
            foreach (SqlParameter parm in cmdParms)
                comm.Parameters.Add(parm);
            SqlDataAdapter sda = new SqlDataAdapter(comm);
            sda.SelectCommand = comm;
            DataSet ds = new DataSet();
            sda.Fill(ds);
            conn.Close();
            return ds;
        }

        /// <summary>
        /// 返回 DataSet
        /// 没有参数化 带有分页功能
        /// </summary>
        public static DataSet Getsealist(string sqlstr, int currentpage, int pagesize)
        {
            int k;
            SqlConnection strcon = new SqlConnection(Utils.conn);
            SqlDataAdapter da = new SqlDataAdapter(sqlstr, strcon);
            // Same page-to-offset conversion as the paged stored-procedure overload: currentpage 2
            // with pagesize 15 gives k = 15.
            if (currentpage < 1)
            {
                k = currentpage * pagesize;
            }
            else
            {
                k = (currentpage - 1) * pagesize;
            }
            DataSet myds = new DataSet();
            da.Fill(myds, k, pagesize, "table1");
            strcon.Close();
            return myds;
        }
        /// <summary>
        /// 返回 DataSet
        /// 有参数 有分页功能 主要是用于多表查询
        /// </summary>
        public static DataSet Getsealist(string sqlstr, DbParameter[] parms, int currentpage, int pagesize)
        {
            int k;
            DbParameter[] cmdParms = parms;
            SqlConnection strcon = new SqlConnection(Utils.conn);
            // Runs as plain text rather than a stored procedure, so the statement can join several
            // tables; paging works as in the other paged overloads.
            SqlCommand comm = new SqlCommand(sqlstr, strcon);
            if (currentpage < 1)
            {
                k = currentpage * pagesize;
            }
            else
            {
                k = (currentpage - 1) * pagesize;
            }
            foreach (SqlParameter parm in cmdParms)
                comm.Parameters.Add(parm);
            SqlDataAdapter myda = new SqlDataAdapter(comm);
            myda.SelectCommand = comm;
            DataSet ds = new DataSet();
            myda.Fill(ds, k, pagesize, "table1");
            strcon.Close();
            return ds;

        }
        /// <summary>
        /// 返回 一个数
        /// 没有参数化 用于简单的查询语句
        /// </summary>
        public static int Getnumber(string sqlstr)
        {
            SqlConnection thisconn = new SqlConnection(Utils.conn);
            SqlCommand mcomm = new SqlCommand(sqlstr, thisconn);

            // Unlike the Fill-based methods, ExecuteScalar needs the connection opened explicitly.
            mcomm.Connection.Open();

            // The first column of the first row is unboxed to int. No rows gives null and throws
            // NullReferenceException; a NULL value or a non-int column such as bigint throws
            // InvalidCastException.
            int k = (int)mcomm.ExecuteScalar();

            mcomm.Connection.Close();

            return k;
        }

        /// <summary>
        /// 返回 一个数
        /// 无分页功能 有参数查询
        /// </summary>
        public static int Getnumber(string sqlstr, DbParameter[] parms)
        {
            DbParameter[] cmdParms = parms;
            SqlConnection conn = new SqlConnection(Utils.conn);
            SqlCommand mcomm = new SqlCommand(sqlstr, conn);
            foreach (SqlParameter parm in cmdParms)
                mcomm.Parameters.Add(parm);
            mcomm.Connection.Open();
            // Same unboxing rule as the unparameterised Getnumber: the query must yield a non-null
            // int.
            int k = (int)mcomm.ExecuteScalar();
            mcomm.Connection.Close();
            return k;
        }

        /// <summary>
        /// 返回 受影响的行数
        /// 无分页功能 有参数查询
        /// </summary>
        public static int RowDeleting(string sqlstr, DbParameter[] parms)
        {
            DbParameter[] cmdParms = parms;
            SqlConnection conn = new SqlConnection(Utils.conn);
            SqlCommand mcomm = new SqlCommand(sqlstr, conn);
            foreach (SqlParameter parm in cmdParms)
                mcomm.Parameters.Add(parm);
            mcomm.Connection.Open();
            // ExecuteNonQuery reports the rows affected by INSERT, UPDATE or DELETE; for other
            // statements it returns -1.
            int k = mcomm.ExecuteNonQuery();
            mcomm.Connection.Close();
            return k;
        }

        /// <summary>
        /// 创建SqlParameter
        /// </summary>
        /// <param name="ParamName">the name of the parameter to map.</param>
        /// <param name="DbType">Title SqlDbType</param>
        /// <param name="Size">Title Size</param>
        /// <param name="Value">Title Value</param>  
        public static DbParameter MakeInParam(string ParamName, SqlDbType DbType, int Size, object Value)
        {
            // Direction stays at its default, Input, and Size limits how much of a string or
            // binary value is sent.
            DbParameter param = new SqlParameter(ParamName, DbType, Size);
            param.Value = Value;
            return param;
        }
        /// <summary>
        /// BigTxt专用的修改和添加 
        /// </summary>

        public static void ExecuteNonQuery(string sqlstr, DbParameter[] parms)
        {

            DbParameter[] cmdParms = parms;
            SqlConnection strcon = new SqlConnection(Utils.conn); ;
            SqlCommand mcomm = new SqlCommand(sqlstr, strcon);
            foreach (SqlParameter parm in cmdParms)
                mcomm.Parameters.Add(parm);
            mcomm.Connection.Open();
            // The affected-row count is discarded here; RowDeleting returns it instead.
            mcomm.ExecuteNonQuery();
            mcomm.Connection.Close();
        }

        /// <summary>
        /// 升级专用事务
        /// </summary>
        public static DataTable ExecuteUpdate(string sqlstr, string tablename, int artid, DbParameter[] parms)
        {
            DataTable dt;
            try
            {
                DbParameter[] cmdParms = parms;
                SqlConnection strcon = new SqlConnection(Utils.conn); ;
                SqlCommand mcomm = new SqlCommand(sqlstr, strcon);
                foreach (SqlParameter parm in cmdParms)
                    mcomm.Parameters.Add(parm);
                mcomm.Connection.Open();
                mcomm.ExecuteNonQuery();
                // The table name is Utils.prefix plus tablename with every ']' doubled so it stays
                // inside the brackets. Because artid is an int, only digits enter the WHERE
                // clause. The adapter reuses the still-open connection and reads the row as the
                // statement above left it.
                SqlDataAdapter sda = new SqlDataAdapter("select top 1 * from [" + (Utils.prefix + tablename).Replace("]", "]]") + "] where [id]=" + artid + " order by [id] desc", strcon);
                DataSet ds = new DataSet();
                sda.Fill(ds);
                mcomm.Connection.Close();
                // For a query that returns no rows, Fill still creates the table with its columns,
                // so a missing id gives an empty DataTable rather than an index error.
                dt = ds.Tables[0];
            }
            catch
            {
                // Rethrows the original exception and stack unchanged, so callers see exactly what
                // the database call raised.
                throw;
            }
            return dt;

        }

        /// <summary>
        /// Runs the insert, then returns the row it made as the inserted record.
        /// </summary>
        public static DataTable ExecuteInsert(string sqlstr, string tablename, DbParameter[] parms)
        {
            DataTable dt;
            try
            {
                DbParameter[] cmdParms = parms;
                SqlConnection strcon = new SqlConnection(Utils.conn); ;
                SqlCommand mcomm = new SqlCommand(sqlstr, strcon);
                foreach (SqlParameter parm in cmdParms)
                    mcomm.Parameters.Add(parm);
                mcomm.Connection.Open();
                // The insert and the read-back share this one open connection, so the select that
                // follows sees the identity value this session's insert produced.
                mcomm.ExecuteNonQuery();
                // @@IDENTITY is the id this connection's insert made, whatever other users
                // insert meanwhile.
                SqlDataAdapter sda = new SqlDataAdapter("select top 1 * from [" + (Utils.prefix + tablename).Replace("]", "]]") + "] where [id]=@@IDENTITY", strcon);
                DataSet ds = new DataSet();
                sda.Fill(ds);
                mcomm.Connection.Close();
                // As in ExecuteUpdate, no matching row yields an empty DataTable rather than an
                // exception.
                dt = ds.Tables[0];
            }
            catch
            {
                throw;
            }
            return dt;

        }


    }

}
