/*
 * Holds the named input values for a rule in a Hashtable. COM clients fill it through string-typed
 * members, and .NET code reads the table directly through NameValue. Eval2 copies each entry into
 * the expression parameter table, and DynamicCSharpRule passes the whole object to the invoked
 * assembly.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace MelveTec.RuleLib
{
    [ComVisible(true)]
    [Guid("87666703-FE11-4da0-98D3-491890BDD02A")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(INameValuePair_Events))]
    [Serializable] 
    public   class NameValuePair: INameValuePair
    {
        public  Hashtable NameValue
        {
            get
            {
                return m_NameValue;
            }
        }
        Hashtable m_NameValue = new Hashtable();
        public NameValuePair()
        {
           
        }

        #region INameValuePair 成员

        public string this[string Index]
        {
            get
            {
                // A null or empty key throws in both the getter and the setter, while ContainsKey
                // just returns false for one.
                if (Index == null || Index.Length == 0)
                    throw new ArgumentNullException("Index");
                if (m_NameValue == null)
                    return null;
                if (m_NameValue.ContainsKey(Index))
                {
                    object val= m_NameValue[Index];
                    // A missing key and a stored null both read as null; any other value comes
                    // back through ToString.
                    if (val != null)
                        return val.ToString();
                }
                return null;
               
            }
            set
            {
                if (Index == null || Index.Length == 0)
                    throw new ArgumentNullException("Index");
                if (m_NameValue == null)
                    return;
                // The setter both adds and overwrites, so Add with an existing name replaces its
                // value instead of failing the way Hashtable.Add does.
                if (m_NameValue.ContainsKey(Index))
                {
                    m_NameValue[Index] = value;
                }
                else
                {
                    m_NameValue.Add(Index, value);
                }
            }
        }

        public void Add(string Name, string val)
        {
            this[Name] = val;
        }

        public int Count
        {
            get 
            {
                if (m_NameValue == null)
                    return 0;
                return m_NameValue.Count;
            }
        }

        public int Remove(string Index)
        {
            if (Index == null || Index.Length == 0)
                throw new ArgumentNullException("Index");
            if (m_NameValue == null)
                return -1;
            if (m_NameValue.ContainsKey(Index))
            {
                m_NameValue.Remove(Index);
            }
            // Returns 0 whether or not the key was present.
            return 0; 

        }

        public bool ContainsKey(string key)
        {
            if (key == null || key.Length == 0)
                return false;
            return m_NameValue.ContainsKey(key);
        }
        #endregion
    }
}
