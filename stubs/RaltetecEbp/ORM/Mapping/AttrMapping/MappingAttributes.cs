// 替代品：外部框架 RaltetecEbp.ORM.Mapping.AttrMapping 的映射特性，只含实体类设置的属性。
using System;

namespace RaltetecEbp.ORM.Mapping.AttrMapping
{
    /// <summary>
    /// 实体类与数据表的映射
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TableMappingAttribute : Attribute
    {
        public string TypeName { get; set; }

        public string TableName { get; set; }

        public bool IsTable { get; set; }

        /// <summary>
        /// 主键生成方式，INTEGER-SEQUENCE-COMPATIBLE：取最大值加一
        /// </summary>
        public string KeyGenerator { get; set; }
    }

    /// <summary>
    /// 实体属性与字段的映射
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class FieldMappingAttribute : Attribute
    {
        public string PropertyName { get; set; }

        public string ColumnName { get; set; }

        public bool IsNullable { get; set; }

        public FieldType FieldType { get; set; }

        public int FieldLength { get; set; }

        public string DefauleValue { get; set; }

        public string Remark { get; set; }
    }

    /// <summary>
    /// 实体属性与主键字段的映射
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyMappingAttribute : FieldMappingAttribute
    {
    }
}
