// 替身（stand-in）：System.Data.OleDb。
// Mono 只带有抛出 "OleDb is not implemented" 的 OleDb 空壳，这里也没有 Access/Jet 提供程序；
// 本文件只写出数据层与 DbHelperOleDb 调用的成员，把每条命令交给 PostgreSQL（NuGet Npgsql）执行。
// 参数按名称与值复制，null 作为 DBNull；连接字符串是 Npgsql 的连接字符串。
using System;
using System.Collections.Generic;
using Npgsql;

namespace System.Data.OleDb
{
    /// <summary>
    /// 参数类型（只有数据层用到的几种；交给 Npgsql 时按值推断类型）
    /// </summary>
    public enum OleDbType
    {
        Integer,
        Date,
        VarChar
    }

    /// <summary>
    /// 命令参数
    /// </summary>
    public class OleDbParameter
    {
        /// <summary>
        /// This stub ignores dbType and size, while the real OleDbParameter stores them as
        /// OleDbType and Size.
        /// </summary>
        public OleDbParameter(string name, OleDbType dbType)
        {
            ParameterName = name;
        }
        public OleDbParameter(string name, OleDbType dbType, int size)
            : this(name, dbType)
        {
        }
        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    /// <summary>
    /// 命令参数集合
    /// </summary>
    public class OleDbParameterCollection
    {
        internal readonly List<OleDbParameter> Items = new List<OleDbParameter>();

        /// <summary>
        /// The real OleDbParameterCollection.Add returns the parameter and throws if it already
        /// belongs to another collection; this stub returns nothing and makes no such check.
        /// </summary>
        public void Add(OleDbParameter parameter)
        {
            Items.Add(parameter);
        }
        public void Clear()
        {
            Items.Clear();
        }
    }

    /// <summary>
    /// 数据库连接：交给 NpgsqlConnection
    /// </summary>
    public class OleDbConnection : IDisposable
    {
        internal readonly NpgsqlConnection Inner;

        public OleDbConnection(string connectionString)
        {
            Inner = new NpgsqlConnection(connectionString);
        }
        public ConnectionState State
        {
            get { return Inner.State; }
        }
        public void Open()
        {
            Inner.Open();
        }
        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    /// <summary>
    /// 数据库命令：执行时生成对应的 NpgsqlCommand
    /// </summary>
    public class OleDbCommand
    {
        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
            CommandType = CommandType.Text;
            Parameters = new OleDbParameterCollection();
        }
        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
        public CommandType CommandType { get; set; }
        public OleDbParameterCollection Parameters { get; private set; }

        internal NpgsqlCommand ToNpgsql()
        {
            NpgsqlCommand cmd = new NpgsqlCommand(CommandText, Connection.Inner);
            cmd.CommandType = CommandType;
            foreach (OleDbParameter parm in Parameters.Items)
            {
                // Binds by name through Npgsql, with null sent as DBNull, whereas OleDb ignores
                // parameter names and binds by position.
                cmd.Parameters.AddWithValue(parm.ParameterName, parm.Value ?? DBNull.Value);
            }
            return cmd;
        }
        public int ExecuteNonQuery()
        {
            using (NpgsqlCommand cmd = ToNpgsql())
            {
                return cmd.ExecuteNonQuery();
            }
        }
        public object ExecuteScalar()
        {
            using (NpgsqlCommand cmd = ToNpgsql())
            {
                return cmd.ExecuteScalar();
            }
        }
    }

    /// <summary>
    /// 数据适配器：交给 NpgsqlDataAdapter 填充
    /// </summary>
    public class OleDbDataAdapter
    {
        private readonly OleDbCommand command;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            command = selectCommand;
        }
        public int Fill(DataSet dataSet)
        {
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(command.ToNpgsql()))
            {
                return da.Fill(dataSet);
            }
        }
        public int Fill(DataSet dataSet, int startRecord, int maxRecords, string srcTable)
        {
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(command.ToNpgsql()))
            {
                return da.Fill(dataSet, startRecord, maxRecords, srcTable);
            }
        }
    }
}
