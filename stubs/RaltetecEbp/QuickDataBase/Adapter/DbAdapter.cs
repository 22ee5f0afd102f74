// 替代品：外部框架 RaltetecEbp.QuickDataBase.Adapter 的SQL适配器，生成 SQLite 的命名参数。
using System;
using System.Data;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace RaltetecEbp.QuickDataBase.Adapter
{
    /// <summary>
    /// SQL适配器
    /// </summary>
    public class DbAdapter
    {
        /// <summary>
        /// 将SQL中的匿名参数 ? 依次替换为命名参数，并带上对应的值
        /// </summary>
        /// <param name="sql">含 ? 的SQL</param>
        /// <param name="values">按 ? 的顺序排列的参数值</param>
        /// <returns></returns>
        public ParameterizedSQL AdaptSQLAnonymousParams(string sql, object[] values)
        {
            int index = 0;
            string namedSql = Regex.Replace(sql, @"\?", match => "@p" + index++);

            IDataParameter[] parameters = new IDataParameter[values.Length];
            for (int ii = 0; ii < values.Length; ii++)
            {
                parameters[ii] = new SqliteParameter("@p" + ii, values[ii] ?? DBNull.Value);
            }
            return new ParameterizedSQL(namedSql, parameters);
        }
    }

    /// <summary>
    /// 带参数的SQL
    /// </summary>
    public class ParameterizedSQL
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ParameterizedSQL(string sql, IDataParameter[] parameters)
        {
            SQL = sql;
            Parameters = parameters;
        }

        /// <summary>
        /// 使用命名参数的SQL
        /// </summary>
        public string SQL { get; private set; }

        /// <summary>
        /// SQL参数
        /// </summary>
        public IDataParameter[] Parameters { get; private set; }
    }
}
