using System;
using System.Collections.Generic;

namespace ElroRia.Moonshots.Shared
{
    /// <summary>
    /// Holds the systems a game creates and finds them by type.
    /// </summary>
    public static class Systems
    {
        private static List<object> _systems = new List<object>();

        /// <summary>
        /// Replaces the registered systems with these, then awakes them: AwakeSystem on every
        /// ISystem among them in the given order, then PostAwakeSystem on each. Systems that are
        /// not ISystem (for example an ISave) are only stored.
        /// </summary>
        public static void Register(params object[] systems)
        {
            _systems = new List<object>(systems);

            for (int i = 0; i < _systems.Count; i++)
            {
                ISystem system = _systems[i] as ISystem;
                if (system != null) { system.AwakeSystem(); }
            }

            for (int i = 0; i < _systems.Count; i++)
            {
                ISystem system = _systems[i] as ISystem;
                if (system != null) { system.PostAwakeSystem(); }
            }
        }

        /// <summary>
        /// Returns the first registered system that is a T: of that class, a subclass, or
        /// implementing that interface.
        /// </summary>
        public static T Get<T>()
        {
            for (int i = 0; i < _systems.Count; i++)
            {
                if (_systems[i] is T)
                {
                    return (T)_systems[i];
                }
            }

            throw new InvalidOperationException(string.Format("No system of type {0} is registered", typeof(T).FullName));
        }
    }
}
