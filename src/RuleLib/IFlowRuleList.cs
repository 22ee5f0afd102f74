/*
 * COM contract for the rule list: a read-only indexed getter plus add, insert and remove, on top
 * of ICollection's count and enumeration.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace MelveTec.RuleLib
{
    [Guid("0FA68C46-3C76-4046-9A20-5311E85DD57A")]
    [ComVisible(true)]
    public interface IFlowRuleList: ICollection
    {
        [DispId(1)]
        FlowRuleStru this[int index]
        {
            [DispId(1)]
            get;
        }

        [DispId(3)]
        void Add(FlowRuleStru stru);

        [DispId(4)]
        void AddAt(FlowRuleStru stru, int index);

        [DispId(5)]
        void Remove(int index);
    }
}
