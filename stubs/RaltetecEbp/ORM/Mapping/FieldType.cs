// 替代品：外部框架 RaltetecEbp.ORM.Mapping 的字段类型。
namespace RaltetecEbp.ORM.Mapping
{
    /// <summary>
    /// 字段类型
    /// </summary>
    public enum FieldType
    {
        INTEGER,
        CLOB,
        BLOB
    }
}
