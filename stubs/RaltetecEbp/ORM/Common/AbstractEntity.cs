// 替代品：外部框架 RaltetecEbp.ORM.Common 的实体基类。
using System.Collections.Generic;

namespace RaltetecEbp.ORM.Common
{
    /// <summary>
    /// 实体基类，记录被修改的属性及其值
    /// </summary>
    public abstract class AbstractEntity
    {
        internal Dictionary<string, object> m_ChangedProperties = new Dictionary<string, object>();

        /// <summary>
        /// 属性被修改时调用
        /// </summary>
        /// <param name="propertyName">属性名</param>
        /// <param name="value">新值</param>
        protected void OnPropertyChanged(string propertyName, object value)
        {
            m_ChangedProperties[propertyName] = value;
        }
    }
}
