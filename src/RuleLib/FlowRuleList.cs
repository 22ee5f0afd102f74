/*
 * A COM-visible list of FlowRuleStru items backed by an ArrayList, used to return GetAllRule
 * results. The indexer and Remove check the range themselves and report the localized OutOfRange
 * text plus the valid interval. AddAt relies on ArrayList.Insert, which also accepts an index
 * equal to Count.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace MelveTec.RuleLib
{
    [ComVisible(true)]
    [Guid("66C36444-3CF5-40ea-85C8-4DE1DA1101DB")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IFlowRuleList_Events))]
    public class FlowRuleList : IFlowRuleList
    {
        private ArrayList m_list;

        public FlowRuleList()
        {
            m_list = new ArrayList();
        }

        #region IFlowRuleList 成员

        public FlowRuleStru this[int index]
        {
            get 
            {
                // Example: with Count 2, index 2 throws, and the message ends with [0,2).
                if (index < 0 || index >= Count)
                    throw new ArgumentOutOfRangeException("index", Resource.OutOfRange+"[0,"+Count+")");
                return (FlowRuleStru)m_list[index]; 
            }
        }

        #endregion

        #region ICollection 成员

        public int Count
        {
            get { return m_list.Count; }
        }

        public void Add(FlowRuleStru stru)
        {
            m_list.Add(stru);
        }

        public void AddAt(FlowRuleStru stru, int index)
        {
            m_list.Insert(index, stru);
        }

        public void Remove(int index)
        {
            if (index < 0 || index >= Count)
                throw new ArgumentOutOfRangeException("index", Resource.OutOfRange+"[0," + Count + ")");
            m_list.RemoveAt(index);
        }
        #endregion

        #region IEnumerable 成员

        public System.Collections.IEnumerator GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        #endregion

        #region ICollection 成员

        /// <summary>
        /// These members forward to the ArrayList, which is not synchronized itself, so code that
        /// shares a list across threads locks SyncRoot.
        /// </summary>
        public bool IsSynchronized
        {
            get {  return m_list.IsSynchronized; }
        }

        public void CopyTo(Array array, int index)
        {
            m_list.CopyTo(array, index);
        }
       
        public object SyncRoot
        {
            get { return  m_list.SyncRoot; }
        }
        #endregion
    }
}
