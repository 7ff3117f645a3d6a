using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace Calmebex.DBUtility
{
    /// <summary>
    /// SQLite 数据库访问助手（Mono.Data.Sqlite）。
    /// 一个实例一条连接、一个常驻的 Command；AddParameter 加入的参数在下一次 Execute 时绑定，执行后清空。
    /// 放在 using 中使用，Dispose 时回滚未提交的事务并关闭连接。
    /// </summary>
    public class DBHelper : IDisposable
    {
        private readonly SqliteConnection connection;
        private readonly SqliteCommand command;
        private SqliteTransaction transaction;
        private readonly List<SqliteParameter> parameters = new List<SqliteParameter>();

        public DBHelper(string connectionString)
        {
            connection = new SqliteConnection(NormalizeConnectionString(connectionString));
            command = connection.CreateCommand();
        }

        /// <summary>
        /// 连接串中的库文件路径按本机的目录分隔符处理（Settings 里用的是 \）
        /// </summary>
        private static string NormalizeConnectionString(string connectionString)
        {
            if (Path.DirectorySeparatorChar == '\\' || string.IsNullOrEmpty(connectionString))
                return connectionString;
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            object dataSource;
            if (builder.TryGetValue("data source", out dataSource) && dataSource != null)
            {
                string path = dataSource.ToString().Replace('\\', Path.DirectorySeparatorChar);
                while (path.Contains("//"))
                    path = path.Replace("//", "/");
                builder["data source"] = path;
            }
            return builder.ConnectionString;
        }

        /// <summary>
        /// 常驻的 Command（同一个实例），已打开连接并加入当前事务
        /// </summary>
        public DbCommand Command
        {
            get
            {
                Open();
                command.Transaction = transaction;
                return command;
            }
        }

        /// <summary>
        /// 是否已开启事务（BeginTransaction 之后，Commit/Rollback 之前）
        /// </summary>
        public bool HasBegunTransaction
        {
            get { return transaction != null; }
        }

        private void Open()
        {
            if (connection.State != ConnectionState.Open)
                connection.Open();
        }

        /// <summary>
        /// 添加参数；名称可带或不带 @，同名参数后加的覆盖先加的，null 作为 DBNull
        /// </summary>
        public void AddParameter(string name, object value)
        {
            string parameterName = name.StartsWith("@") || name.StartsWith(":") || name.StartsWith("$") ? name : "@" + name;
            parameters.RemoveAll(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
            parameters.Add(new SqliteParameter(parameterName, value ?? DBNull.Value));
        }

        private void Prepare(string sql)
        {
            Open();
            command.CommandText = sql;
            command.Transaction = transaction;
            command.Parameters.Clear();
            foreach (SqliteParameter parameter in parameters)
                command.Parameters.Add(parameter);
            parameters.Clear();
        }

        /// <summary>
        /// 执行查询返回结果表（不套用主键/唯一/非空约束，同名列按 列名1、列名2 改名）；
        /// 可以是多条语句，取第一个有结果集的语句；没有结果集时返回空表
        /// </summary>
        public DataTable ExecuteDataTable(string sql)
        {
            Prepare(sql);
            DataTable table = new DataTable();
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(command))
            {
                adapter.Fill(table);
            }
            command.Parameters.Clear();
            return table;
        }

        /// <summary>
        /// 同 ExecuteDataTable；也用于执行 update/insert（返回空表）
        /// </summary>
        public DataTable ExecuteSQL(string sql)
        {
            return ExecuteDataTable(sql);
        }

        /// <summary>
        /// 返回第一行，没有行（或语句没有结果集）时返回 null
        /// </summary>
        public DataRow ExecuteFirstRowSQL(string sql)
        {
            DataTable table = ExecuteDataTable(sql);
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        /// <summary>
        /// 执行非查询语句，返回受影响行数
        /// </summary>
        public int ExecuteNonQuerySQL(string sql)
        {
            Prepare(sql);
            int count = command.ExecuteNonQuery();
            command.Parameters.Clear();
            return count;
        }

        /// <summary>
        /// 执行查询返回 DataSet，Tables[0] 为结果表
        /// </summary>
        public DataSet ExecuteDataSet(string sql)
        {
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(ExecuteDataTable(sql));
            return dataSet;
        }

        /// <summary>
        /// 开启事务，之后的执行都在该事务中
        /// </summary>
        public void BeginTransaction()
        {
            Open();
            transaction = connection.BeginTransaction();
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        public void CommitTransaction()
        {
            if (transaction == null) return;
            transaction.Commit();
            transaction.Dispose();
            transaction = null;
        }

        /// <summary>
        /// 回滚事务；没有开启事务时什么也不做
        /// </summary>
        public void RollbackTransaction()
        {
            if (transaction == null) return;
            try
            {
                transaction.Rollback();
            }
            finally
            {
                transaction.Dispose();
                transaction = null;
            }
        }

        public void Dispose()
        {
            RollbackTransaction();
            command.Dispose();
            connection.Close();
            connection.Dispose();
        }
    }
}
