/*
 * Runs SQL through OleDb using the connection string read from appSettings. It covers plain and
 * parameterized commands, scalar reads, whole result tables, and pages cut from a result. Each
 * call opens its own connection and closes it when its using block ends, so no connection or
 * transaction spans two calls, and returned tables stay usable afterwards. Parameterized calls all
 * go through PrepareCommand. Paging builds its SELECT from text pieces and skips rows in the
 * adapter, not in SQL.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;

namespace MelraNor.DBUtility
{
    /// <summary>
    /// 数据访问基础类(基于OleDb)
    /// </summary>
    public abstract class DbHelperOleDb
    {
        #region  连接字符串
        /// <summary>
        /// 数据库连接字符串(web.config 中 appSettings 的 ConnectionString)
        /// </summary>
        public static string connectionString = ConfigurationManager.AppSettings["ConnectionString"];
        #endregion

        #region  执行简单SQL语句
        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        public static int ExecuteSql(string SQLString)
        {
            // A null array passes through params as it is, and PrepareCommand then adds no
            // parameters.
            return ExecuteSql(SQLString, null);
        }

        /// <summary>
        /// 执行查询语句，返回第一行第一列的值
        /// </summary>
        public static object GetSingle(string SQLString)
        {
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                OleDbCommand cmd = new OleDbCommand(SQLString, connection);
                connection.Open();
                object obj = cmd.ExecuteScalar();
                // A missing row (null) and a database NULL both come back as null, so callers need
                // only one check.
                if (obj == null || obj == DBNull.Value)
                {
                    return null;
                }
                return obj;
            }
        }

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        public static DataSet Query(string SQLString)
        {
            return Query(SQLString, null);
        }
        #endregion

        #region  执行带参数的SQL语句
        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        public static int ExecuteSql(string SQLString, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                OleDbCommand cmd = new OleDbCommand(SQLString, connection);
                PrepareCommand(cmd, connection, CommandType.Text, cmdParms);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 是否存在记录(第一行第一列大于0)
        /// </summary>
        public static bool Exists(string strSql, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                OleDbCommand cmd = new OleDbCommand(strSql, connection);
                PrepareCommand(cmd, connection, CommandType.Text, cmdParms);
                object obj = cmd.ExecuteScalar();
                // True only when the first column of the first row converts to an int above 0: a
                // count of 3 gives true, and no rows or NULL give false; a non-numeric value makes
                // Convert throw.
                return obj != null && obj != DBNull.Value && Convert.ToInt32(obj) > 0;
            }
        }

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        public static DataSet Query(string SQLString, params OleDbParameter[] cmdParms)
        {
            // Returns the DataSet that ExecuteTable filled, which holds that one table.
            return ExecuteTable(CommandType.Text, SQLString, cmdParms).DataSet;
        }

        /// <summary>
        /// 执行查询语句，返回DataTable
        /// </summary>
        public static DataTable ExecuteTable(CommandType cmdType, string cmdText, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                OleDbCommand cmd = new OleDbCommand(cmdText, connection);
                PrepareCommand(cmd, connection, cmdType, cmdParms);
                OleDbDataAdapter da = new OleDbDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds);
                // A command that returns no result set leaves Tables empty, so this index throws.
                return ds.Tables[0];
            }
        }

        /// <summary>
        /// Opens the connection only if needed, then clears and reloads the parameters, so the
        /// command carries exactly cmdParms in their given order.
        /// </summary>
        private static void PrepareCommand(OleDbCommand cmd, OleDbConnection conn, CommandType cmdType, OleDbParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.CommandType = cmdType;
            cmd.Parameters.Clear();
            if (cmdParms != null)
            {
                foreach (OleDbParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
        }
        #endregion

        #region  分页
        /// <summary>
        /// 分页获取数据(PageIndex 从1开始；tableName 可带 where 条件，orderType 为完整的 order by 子句)
        /// </summary>
        public static DataTable ExecutePage(string fields, string tableName, string orderString, string orderType, int PageIndex, int PageSize, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                // tableName may carry a where clause and orderType is the full order by text; both
                // are spliced into the SQL unchanged.
                OleDbCommand cmd = new OleDbCommand("select " + fields + " from " + tableName + " " + orderType, connection);
                PrepareCommand(cmd, connection, CommandType.Text, cmdParms);
                OleDbDataAdapter da = new OleDbDataAdapter(cmd);
                DataSet ds = new DataSet();
                // The adapter reads from the start of the result and discards rows before
                // startRecord: PageIndex 3 with PageSize 10 skips 20 rows and keeps up to 10.
                // PageIndex 0 gives a negative start, and Fill throws.
                da.Fill(ds, (PageIndex - 1) * PageSize, PageSize, "ds");
                return ds.Tables["ds"];
            }
        }

        /// <summary>
        /// 分页获取数据，同时返回总记录数与总页数
        /// </summary>
        public static DataTable ExecutePage(string fields, string tableName, string orderString, string orderType, int PageIndex, int PageSize, out int RecordCount, out int PageCount, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                // The count uses the same tableName text, so a where clause inside it limits the
                // count as well as the page.
                OleDbCommand cmd = new OleDbCommand("select count(1) from " + tableName, connection);
                PrepareCommand(cmd, connection, CommandType.Text, cmdParms);
                RecordCount = Convert.ToInt32(cmd.ExecuteScalar());
            }
            // Ceiling division: 25 records at PageSize 10 gives (25+9)/10 = 3 pages, and 0 records
            // gives 0 pages; PageSize 0 throws DivideByZeroException.
            PageCount = (RecordCount + PageSize - 1) / PageSize;
            // The count's connection is already closed here; the page query opens its own.
            return ExecutePage(fields, tableName, orderString, orderType, PageIndex, PageSize, cmdParms);
        }
        #endregion
    }
}
