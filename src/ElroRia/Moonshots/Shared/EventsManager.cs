using System;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
	/// <summary>
	/// Delivers each event to the listeners added for its exact type, in the order they were added.
	/// Listeners are added through an owner's own set, Listeners(), which removes them all at once.
	/// </summary>
	public static class EventsManager
	{
		private static readonly Dictionary<Type, List<Action<GameEvent>>> _listeners = new Dictionary<Type, List<Action<GameEvent>>>();
		private static readonly Dictionary<MonoBehaviour, EventListeners> _ownersListeners = new Dictionary<MonoBehaviour, EventListeners>();

		public static void SendEvent(GameEvent gameEvent)
		{
			List<Action<GameEvent>> listeners;
			if (_listeners.TryGetValue(gameEvent.GetType(), out listeners))
			{
				// A copy, so listeners may add or remove listeners while the event is delivered.
				Action<GameEvent>[] current = listeners.ToArray();
				for (int i = 0; i < current.Length; i++)
				{
					current[i](gameEvent);
				}
			}
		}

		/// <summary>
		/// The same set on every call for one owner, until its RemoveAll.
		/// </summary>
		public static EventListeners Listeners(this MonoBehaviour owner)
		{
			EventListeners ownerListeners;
			if (!_ownersListeners.TryGetValue(owner, out ownerListeners))
			{
				ownerListeners = new EventListeners(owner);
				_ownersListeners.Add(owner, ownerListeners);
			}
			return ownerListeners;
		}

		internal static void AddListener(Type eventType, Action<GameEvent> listener)
		{
			List<Action<GameEvent>> listeners;
			if (!_listeners.TryGetValue(eventType, out listeners))
			{
				listeners = new List<Action<GameEvent>>();
				_listeners.Add(eventType, listeners);
			}
			listeners.Add(listener);
		}

		internal static void RemoveListener(Type eventType, Action<GameEvent> listener)
		{
			List<Action<GameEvent>> listeners;
			if (_listeners.TryGetValue(eventType, out listeners))
			{
				listeners.Remove(listener);
			}
		}

		internal static void RemoveOwner(MonoBehaviour owner)
		{
			_ownersListeners.Remove(owner);
		}
	}

	/// <summary>
	/// The listeners one owner added.
	/// </summary>
	public class EventListeners
	{
		private readonly MonoBehaviour _owner;
		private readonly List<KeyValuePair<Type, Action<GameEvent>>> _added = new List<KeyValuePair<Type, Action<GameEvent>>>();

		internal EventListeners(MonoBehaviour owner)
		{
			_owner = owner;
		}

		public void Add<T>(Action<T> listener) where T : GameEvent
		{
			Action<GameEvent> typedListener = (GameEvent gameEvent) => { listener((T)gameEvent); };
			_added.Add(new KeyValuePair<Type, Action<GameEvent>>(typeof(T), typedListener));
			EventsManager.AddListener(typeof(T), typedListener);
		}

		/// <summary>
		/// Removes every listener added through this set and forgets the owner's set.
		/// </summary>
		public void RemoveAll()
		{
			for (int i = 0; i < _added.Count; i++)
			{
				EventsManager.RemoveListener(_added[i].Key, _added[i].Value);
			}
			_added.Clear();
			EventsManager.RemoveOwner(_owner);
		}
	}
}
