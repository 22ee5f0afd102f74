/*
 * COM contract for one rule's ID, name, content, description and parameter text, under fixed
 * dispatch IDs 1 to 5 for late-bound callers.
 */
using System;
using System.Runtime.InteropServices;

namespace MelveTec.RuleLib
{
     [Guid("54D6F976-AD7E-452b-B793-847D0C32D601")]
     [ComVisible(true)]
    public interface IFlowRuleStru
     {
         [DispId(1)]
         int ID { get; set;}

         [DispId(2)]
         string Name { get; set; }
        
         [DispId(3)]
         string Content { get; set; }

         [DispId(4)]
         string Describe { get; set; }

         [DispId(5)]
         string Parameters { get; set; }

     }
}
