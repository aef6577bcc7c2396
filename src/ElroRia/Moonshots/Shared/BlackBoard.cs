/*
 * String-keyed object store; GetData casts by key, throwing when missing or mistyped.
 */
using System;
using System.Collections.Generic;

namespace ElroRia.Moonshots.Shared
{
    [Serializable]
    public class BlackBoard : Dictionary<string, object>
    {
        public T GetData<T>(string key)
        {
            return (T)(this[key]);
        }
    }
}
