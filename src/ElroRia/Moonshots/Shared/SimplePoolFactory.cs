using System.Collections.Generic;

namespace ElroRia.Moonshots.Shared
{
    /// <summary>
    /// Keeps one pool per type. Get hands out a returned instance when there is one and a new one
    /// otherwise; Return takes an instance back as it is, so the caller clears it first.
    /// </summary>
    public static class SimplePoolFactory
    {
        private static class Pool<T>
        {
            public static readonly Stack<T> Items = new Stack<T>();
        }

        public static T Get<T>() where T : class, new()
        {
            return Pool<T>.Items.Count > 0 ? Pool<T>.Items.Pop() : new T();
        }

        public static void Return<T>(T item) where T : class, new()
        {
            Pool<T>.Items.Push(item);
        }
    }
}
