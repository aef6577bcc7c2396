/*
 * Small helpers on lists: a copying upcast, emptiness and end-element access, and adds that skip
 * values already present, judged by Contains and so by default equality.
 */
using System.Collections.Generic;

namespace ElroRia.Moonshots.Shared
{
    public static class ListExtensions
    {
        public static List<T2> CastToBase<T, T2>(this List<T> list)
            where T : T2
        {
            // Builds a new List<T2>; the source list is left as it is.
            List<T2> result = new List<T2>();
            for (int i = 0; i < list.Count; ++i)
            {
                result.Add(list[i]);
            }
            return result;
        }
        
        public static bool Empty<T>(this List<T> list)
        {
            return list.Count == 0;
        }

        public static T Last<T>(this List<T> list)
        {
            // Like First, this indexes directly, so an empty list throws
            // ArgumentOutOfRangeException.
            return list[list.Count - 1];
        }

        public static T First<T>(this List<T> list)
        {
            return list[0];
        }

        public static bool AddRangeDistinct<T>(this IList<T> list, IList<T> values)
        {
            bool result = true;
            int valuesCount = values.Count;
            for (int i = 0; i < valuesCount; i++)
            {
                // Adding goes on after a duplicate: list [1,2] with values [2,3] becomes [1,2,3]
                // and the method returns false.
                if (!list.AddDistinct(values[i])) result = false;
            }
            return result;
        }

        public static bool AddDistinct<T>(this IList<T> list, T value)
        {
            if (list.Contains(value)) return false; // do not return value of list.add, see https://msdn.microsoft.com/en-us/library/bb339113.aspx
            list.Add(value);
            return true;
        }
    }
}
