// 替代品：外部框架 RaltetecEbp.ORM.Common 的实体处理类，按映射特性读写数据表，SQL 经 IDataBaseHandler.DbAdapter 参数化。
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using RaltetecEbp.ORM.Mapping.AttrMapping;
using RaltetecEbp.QuickDataBase;
using RaltetecEbp.QuickDataBase.Adapter;

namespace RaltetecEbp.ORM.Common
{
    /// <summary>
    /// 实体处理类，以实体的主键读写一行记录
    /// </summary>
    /// <typeparam name="T">实体类</typeparam>
    public class EntityHandler<T> where T : AbstractEntity, new()
    {
        T m_Entity;

        IDataBaseHandler m_Handler;

        string m_TableName;

        FieldMappingAttribute m_Key;

        Dictionary<string, FieldMappingAttribute> m_Fields = new Dictionary<string, FieldMappingAttribute>();

        /// <summary>
        /// 上次调用生成的查询表达式
        /// </summary>
        string m_Expression;

        /// <summary>
        /// 构造函数，从映射特性读取表名、主键与字段
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="handler">数据库处理接口</param>
        public EntityHandler(T entity, IDataBaseHandler handler)
        {
            m_Entity = entity;
            m_Handler = handler;
            m_TableName = typeof(T).GetCustomAttribute<TableMappingAttribute>().TableName;
            foreach (PropertyInfo property in typeof(T).GetProperties())
            {
                FieldMappingAttribute mapping = property.GetCustomAttribute<FieldMappingAttribute>();
                if (mapping == null)
                    continue;
                m_Fields.Add(mapping.PropertyName, mapping);
                if (mapping is PrimaryKeyMappingAttribute)
                    m_Key = mapping;
            }
        }

        /// <summary>
        /// 实体的主键值
        /// </summary>
        object KeyValue
        {
            get
            {
                return typeof(T).GetProperty(m_Key.PropertyName).GetValue(m_Entity);
            }
        }

        /// <summary>
        /// 在SQL后加上按实体主键的条件，并参数化
        /// </summary>
        ParameterizedSQL WhereKey(string sql)
        {
            return m_Handler.DbAdapter.AdaptSQLAnonymousParams(sql + " where " + m_Key.ColumnName + " = ?", new object[] { KeyValue });
        }

        /// <summary>
        /// 替换要处理的实体
        /// </summary>
        /// <param name="entity"></param>
        public void SetEntity(T entity)
        {
            m_Entity = entity;
        }

        /// <summary>
        /// 清空上次调用生成的查询表达式
        /// </summary>
        public void ClearExpression()
        {
            m_Expression = null;
        }

        /// <summary>
        /// 获取实体所在行的一个字段值，无此行时返回null
        /// </summary>
        /// <param name="columnName">字段名</param>
        /// <returns></returns>
        public object GetOneField(string columnName)
        {
            if (m_Expression == null)
                m_Expression = "select " + columnName + " from " + m_TableName;
            ParameterizedSQL ps = WhereKey(m_Expression);
            return m_Handler.ExecuteScalar(ps.SQL, ps.Parameters);
        }

        /// <summary>
        /// 获取实体主键对应的记录，无此行时返回null
        /// </summary>
        /// <returns></returns>
        public T GetOne()
        {
            ParameterizedSQL ps = WhereKey("select * from " + m_TableName);
            DataSet ds = m_Handler.ExecuteQuery(ps.SQL, ps.Parameters);
            if (ds.Tables[0].Rows.Count == 0)
                return null;
            DataRow row = ds.Tables[0].Rows[0];
            T entity = new T();
            foreach (FieldMappingAttribute mapping in m_Fields.Values)
            {
                PropertyInfo property = typeof(T).GetProperty(mapping.PropertyName);
                object value = row[mapping.ColumnName];
                property.SetValue(entity, value == DBNull.Value ? null : Convert.ChangeType(value, property.PropertyType));
            }
            return entity;
        }

        /// <summary>
        /// 保存实体：主键对应的行不存在时插入（主键为0时取最大值加一并写回实体），否则更新被修改的字段
        /// </summary>
        /// <returns>影响的行数</returns>
        public int Save()
        {
            PropertyInfo keyProperty = typeof(T).GetProperty(m_Key.PropertyName);
            List<string> columns = new List<string>();
            List<object> values = new List<object>();
            string sql;

            ParameterizedSQL ps = WhereKey("select count(*) from " + m_TableName);
            if (Convert.ToInt64(m_Handler.ExecuteScalar(ps.SQL, ps.Parameters)) > 0)
            {
                foreach (KeyValuePair<string, object> changed in m_Entity.m_ChangedProperties)
                {
                    if (changed.Key == m_Key.PropertyName || !m_Fields.ContainsKey(changed.Key))
                        continue;
                    columns.Add(m_Fields[changed.Key].ColumnName + " = ?");
                    values.Add(changed.Value);
                }
                values.Add(KeyValue);
                sql = "update " + m_TableName + " set " + String.Join(", ", columns) + " where " + m_Key.ColumnName + " = ?";
            }
            else
            {
                if (Convert.ToInt64(KeyValue) == 0)
                {
                    object maxKey = m_Handler.ExecuteScalar("select ifnull(max(" + m_Key.ColumnName + "), 0) + 1 from " + m_TableName);
                    keyProperty.SetValue(m_Entity, Convert.ChangeType(maxKey, keyProperty.PropertyType));
                }
                foreach (KeyValuePair<string, object> changed in m_Entity.m_ChangedProperties)
                {
                    if (!m_Fields.ContainsKey(changed.Key))
                        continue;
                    columns.Add(m_Fields[changed.Key].ColumnName);
                    values.Add(changed.Value);
                }
                sql = "insert into " + m_TableName + " (" + String.Join(", ", columns) + ") values (" + String.Join(", ", columns.ConvertAll(column => "?")) + ")";
            }
            ps = m_Handler.DbAdapter.AdaptSQLAnonymousParams(sql, values.ToArray());
            return m_Handler.ExecuteNonQuery(ps.SQL, ps.Parameters);
        }

        /// <summary>
        /// 删除实体主键对应的记录
        /// </summary>
        /// <returns>影响的行数</returns>
        public int Delete()
        {
            ParameterizedSQL ps = WhereKey("delete from " + m_TableName);
            return m_Handler.ExecuteNonQuery(ps.SQL, ps.Parameters);
        }
    }
}
