using System;
using System.Collections.Generic;
using System.Reflection;
using ElroRia.Moonshots.Shared;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Shared.Tests
{
	public class EventTests : SceneObjects
	{
		public class Ping : GameEvent
		{
		}

		public class Echo : Ping
		{
		}

		public class Owner : MonoBehaviour
		{
		}

		/// <summary>
		/// The haptic device hooks are empty, so the manager's own table shows whether the helper listens.
		/// </summary>
		static int ListenerCount(Type eventType)
		{
			FieldInfo field = typeof(EventsManager).GetField("_listeners", BindingFlags.NonPublic | BindingFlags.Static);
			Dictionary<Type, List<Action<GameEvent>>> listeners = (Dictionary<Type, List<Action<GameEvent>>>)field.GetValue(null);
			List<Action<GameEvent>> ofType;
			return listeners.TryGetValue(eventType, out ofType) ? ofType.Count : 0;
		}

		[Fact]
		public void SendEventReachesTheListenersOfThatEventTypeOnly()
		{
			Owner owner = Add("Listeners").AddComponent<Owner>();
			List<string> heard = new List<string>();
			owner.Listeners().Add<Ping>(ping => heard.Add("ping"));
			owner.Listeners().Add<Echo>(echo => heard.Add("echo"));

			EventsManager.SendEvent(new Ping());
			EventsManager.SendEvent(new Echo());
			EventsManager.SendEvent(new HapticFeedbackEvent((HapticFeedbackType)1));

			Assert.Equal(new[] { "ping", "echo" }, heard);
			owner.Listeners().RemoveAll();
		}

		[Fact]
		public void HapticFeedbackHelperListensFromAwakeUntilDestroyAndDropsAllItsOwnersListeners()
		{
			int before = ListenerCount(typeof(HapticFeedbackEvent));
			HapticFeedbackHelper helper = Add("Haptics").AddComponent<HapticFeedbackHelper>();
			Assert.Equal(before + 1, ListenerCount(typeof(HapticFeedbackEvent)));
			int pings = 0;
			helper.Listeners().Add<Ping>(ping => pings++);
			EventsManager.SendEvent(new HapticFeedbackEvent((HapticFeedbackType)2).Set((HapticFeedbackType)3));

			Object.Destroy(helper);

			Assert.Equal(before, ListenerCount(typeof(HapticFeedbackEvent)));
			EventsManager.SendEvent(new Ping());
			Assert.Equal(0, pings);
		}
	}
}
