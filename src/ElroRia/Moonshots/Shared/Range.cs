/*
 * A closed interval over any IComparable type, with both ends counted as inside.
 */
using System;
using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
    public class Range<T> where T : IComparable<T>
    {
        public Range(T minimum, T maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public T Minimum { get; set; }
        public T Maximum { get; set; }

        public override string ToString()
        {
            return string.Format("[{0} - {1}]", Minimum, Maximum);
        }

        public bool IsValid()
        {
            // [2 - 5] is valid; [5 - 2] is not.
            return Minimum.CompareTo(Maximum) <= 0;
        }

        public bool ContainsValue(T value)
        {
            // Both ends count: [1 - 3] contains 1 and 3. An invalid range contains no value.
            return (Minimum.CompareTo(value) <= 0) && (value.CompareTo(Maximum) <= 0);
        }

        /// <summary>
        /// Mirror of ContainsRange: asks whether this range lies within the argument, so [2 - 3] is
        /// inside [1 - 5].
        /// </summary>
        public bool IsInsideRange(Range<T> Range)
        {
            return IsValid() && Range.IsValid() && Range.ContainsValue(Minimum) && Range.ContainsValue(Maximum);
        }

        public bool ContainsRange(Range<T> Range)
        {
            return IsValid() && Range.IsValid() && ContainsValue(Range.Minimum) && ContainsValue(Range.Maximum);
        }
    }
}
