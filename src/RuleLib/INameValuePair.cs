/*
 * COM contract for a string-keyed table of string values, offering an indexer, Add, Count, Remove
 * and ContainsKey under fixed dispatch IDs.
 */
using System;
using System.Runtime.InteropServices;


namespace MelveTec.RuleLib
{
    [ComVisible(true)]
    [Guid("B83A9278-444D-4205-A0E1-5162326673FE")]
    public interface INameValuePair
    {
        [DispId(1)]
        string this[string Index] { get;   set;     }

        [DispId(2)]
        void Add(string Name, string val);

        [DispId(3)]
        int Count { get;}

        [DispId(4)]
        int Remove(string Index);

        [DispId(5)]
        bool ContainsKey(string key);
    }
}
