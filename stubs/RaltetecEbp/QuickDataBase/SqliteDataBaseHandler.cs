// 替代品：外部框架 RaltetecEbp.QuickDataBase 的数据库处理类，基于 SQLite（Microsoft.Data.Sqlite）；SQL Server 与 Oracle 在此无法获得。
using System.Data;
using Microsoft.Data.Sqlite;
using RaltetecEbp.QuickDataBase.Adapter;

namespace RaltetecEbp.QuickDataBase
{
    /// <summary>
    /// SQLite数据库处理类
    /// </summary>
    public class SqliteDataBaseHandler : IDataBaseHandler
    {
        string m_ConnectionString;

        DbAdapter m_DbAdapter = new DbAdapter();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connectionString">SQLite连接字符串，如 Data Source=rules.db</param>
        public SqliteDataBaseHandler(string connectionString)
        {
            m_ConnectionString = connectionString;
        }

        /// <summary>
        /// 数据库的SQL适配器
        /// </summary>
        public DbAdapter DbAdapter
        {
            get
            {
                return m_DbAdapter;
            }
        }

        /// <summary>
        /// 执行查询，返回数据集
        /// </summary>
        public DataSet ExecuteQuery(string sql, params IDataParameter[] parameters)
        {
            using (SqliteConnection conn = new SqliteConnection(m_ConnectionString))
            using (SqliteCommand cmd = CreateCommand(conn, sql, parameters))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                DataSet ds = new DataSet();
                DataTable table = new DataTable();
                table.Load(reader);
                ds.Tables.Add(table);
                return ds;
            }
        }

        /// <summary>
        /// 执行查询，返回第一行第一列的值，无记录时返回null
        /// </summary>
        public object ExecuteScalar(string sql, params IDataParameter[] parameters)
        {
            using (SqliteConnection conn = new SqliteConnection(m_ConnectionString))
            using (SqliteCommand cmd = CreateCommand(conn, sql, parameters))
            {
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// 执行SQL，返回影响的行数
        /// </summary>
        public int ExecuteNonQuery(string sql, params IDataParameter[] parameters)
        {
            using (SqliteConnection conn = new SqliteConnection(m_ConnectionString))
            using (SqliteCommand cmd = CreateCommand(conn, sql, parameters))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 打开连接并生成带参数的命令
        /// </summary>
        SqliteCommand CreateCommand(SqliteConnection conn, string sql, IDataParameter[] parameters)
        {
            conn.Open();
            SqliteCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            foreach (IDataParameter para in parameters)
            {
                cmd.Parameters.Add(para);
            }
            return cmd;
        }
    }
}
