// 替代品：外部框架 RaltetecEbp.QuickDataBase 的数据库处理接口（无注册源提供该框架，此处只含被调用的成员）。
using System.Data;
using RaltetecEbp.QuickDataBase.Adapter;

namespace RaltetecEbp.QuickDataBase
{
    /// <summary>
    /// 数据库处理接口
    /// </summary>
    public interface IDataBaseHandler
    {
        /// <summary>
        /// 数据库的SQL适配器
        /// </summary>
        DbAdapter DbAdapter { get; }

        /// <summary>
        /// 执行查询，返回数据集
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters">SQL参数</param>
        /// <returns></returns>
        DataSet ExecuteQuery(string sql, params IDataParameter[] parameters);

        /// <summary>
        /// 执行查询，返回第一行第一列的值，无记录时返回null
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters">SQL参数</param>
        /// <returns></returns>
        object ExecuteScalar(string sql, params IDataParameter[] parameters);

        /// <summary>
        /// 执行SQL，返回影响的行数
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters">SQL参数</param>
        /// <returns></returns>
        int ExecuteNonQuery(string sql, params IDataParameter[] parameters);
    }
}
