// Host part of the stand-in for the Unity engine, which is not rebuilt here (see ../Object.cs). It does for
// the library's scripts what the engine does: frames and time, the magic methods Awake, Start, Update and
// OnDestroy (found by reflection on the class and its bases, private ones too), coroutines, destroying
// objects, finishing downloads and scene loads in the next frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace EngineHost
{
	/// <summary>
	/// Host part. A program (or a test) calls RunFrame once per frame; UnityEngine.Object.Destroy destroys
	/// at once. Exceptions thrown by scripts are logged and the frame goes on, as in the engine.
	/// </summary>
	public static class Host
	{
		static readonly List<Component> liveComponents = new List<Component>();
		static readonly List<RunningCoroutine> coroutines = new List<RunningCoroutine>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> magicMethods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		static List<Action> dueNextFrame = new List<Action>();
		static int frameCount;

		/// <summary>
		/// Runs one frame: Time.deltaTime becomes deltaTime * Time.timeScale and Time.unscaledDeltaTime
		/// deltaTime, Time.time advances by the first and Time.realtimeSinceStartup by the second. Then
		/// the work begun in earlier frames finishes (downloads, bundle requests, scene loads, which
		/// raise sceneLoaded), Start runs once for behaviours that have not started, Update runs on each,
		/// and the due coroutines resume. Enabled behaviours of active objects only; each step goes over
		/// a snapshot.
		/// </summary>
		public static void RunFrame(float deltaTime)
		{
			frameCount++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.unscaledDeltaTime = deltaTime;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += deltaTime;

			List<Action> due = dueNextFrame;
			dueNextFrame = new List<Action>();
			for (int i = 0; i < due.Count; i++)
			{
				try
				{
					due[i]();
				}
				catch (Exception exception)
				{
					Debug.LogException(exception, null);
				}
			}

			Component[] components = liveComponents.ToArray();
			for (int i = 0; i < components.Length; i++)
			{
				MonoBehaviour behaviour = components[i] as MonoBehaviour;
				if ((object)behaviour != null && !behaviour.started && Runs(behaviour))
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			for (int i = 0; i < components.Length; i++)
			{
				MonoBehaviour behaviour = components[i] as MonoBehaviour;
				if ((object)behaviour != null && behaviour.started && Runs(behaviour))
				{
					Call(behaviour, "Update");
				}
			}

			RunningCoroutine[] routines = coroutines.ToArray();
			for (int i = 0; i < routines.Length; i++)
			{
				if (!routines[i].finished && routines[i].IsDue(frameCount)) Step(routines[i]);
			}
		}

		static bool Runs(MonoBehaviour behaviour)
		{
			return !behaviour.destroyed && behaviour.awakened && behaviour.enabled && behaviour.owner.activeInHierarchy;
		}

		internal static Component AddComponent(GameObject gameObject, Type type)
		{
			if (type == typeof(RectTransform) && (object)gameObject.transform != null && !(gameObject.transform is RectTransform))
			{
				return ReplaceTransform(gameObject);
			}
			if (typeof(Transform).IsAssignableFrom(type) && (object)gameObject.transform != null)
			{
				// An object has one transform.
				return null;
			}
			Component component = (Component)Activator.CreateInstance(type, true);
			component.owner = gameObject;
			gameObject.components.Add(component);
			liveComponents.Add(component);
			// On an inactive object Awake waits until the object becomes active.
			if (component is MonoBehaviour && gameObject.activeInHierarchy) Awake(component);
			return component;
		}

		/// <summary>
		/// As in the engine, adding a RectTransform replaces the plain Transform.
		/// </summary>
		static RectTransform ReplaceTransform(GameObject gameObject)
		{
			Transform old = gameObject.transform;
			RectTransform rectTransform = new RectTransform();
			rectTransform.owner = gameObject;
			rectTransform.parent = old.parent;
			rectTransform.localPositionValue = old.localPositionValue;
			rectTransform.localScale = old.localScale;
			rectTransform.children.AddRange(old.children);
			for (int i = 0; i < old.children.Count; i++) old.children[i].parent = rectTransform;
			if ((object)old.parent != null) old.parent.children[old.parent.children.IndexOf(old)] = rectTransform;
			gameObject.components[gameObject.components.IndexOf(old)] = rectTransform;
			liveComponents[liveComponents.IndexOf(old)] = rectTransform;
			old.destroyed = true;
			gameObject.transform = rectTransform;
			return rectTransform;
		}

		internal static Object CreateScriptableObject(Type type, bool awake)
		{
			Object instance = (Object)Activator.CreateInstance(type, true);
			if (awake) Awake(instance);
			return instance;
		}

		internal static void Awake(Object target)
		{
			MonoBehaviour behaviour = target as MonoBehaviour;
			if ((object)behaviour != null)
			{
				if (behaviour.awakened) return;
				behaviour.awakened = true;
			}
			Call(target, "Awake");
		}

		internal static void SetActive(GameObject gameObject, bool value)
		{
			gameObject.active = value;
			if (value)
			{
				Component[] components = liveComponents.ToArray();
				for (int i = 0; i < components.Length; i++)
				{
					MonoBehaviour behaviour = components[i] as MonoBehaviour;
					if ((object)behaviour != null && !behaviour.awakened && !behaviour.destroyed && behaviour.owner.activeInHierarchy) Awake(behaviour);
				}
			}
			else
			{
				RunningCoroutine[] routines = coroutines.ToArray();
				for (int i = 0; i < routines.Length; i++)
				{
					if (!routines[i].owner.owner.activeInHierarchy) Stop(routines[i]);
				}
			}
		}

		/// <summary>
		/// A GameObject goes with the objects below it and all their components; a behaviour's coroutines
		/// stop and its OnDestroy runs (if it ever woke) before it is marked destroyed.
		/// </summary>
		internal static void Destroy(Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			GameObject gameObject = obj as GameObject;
			if ((object)gameObject != null)
			{
				DestroyGameObject(gameObject);
				return;
			}
			Component component = obj as Component;
			if ((object)component != null)
			{
				DestroyComponent(component);
				return;
			}
			if (obj is ScriptableObject) Call(obj, "OnDestroy");
			obj.destroyed = true;
		}

		static void DestroyGameObject(GameObject gameObject)
		{
			Transform transform = gameObject.transform;
			Transform[] children = transform.children.ToArray();
			for (int i = 0; i < children.Length; i++) DestroyGameObject(children[i].owner);
			Component[] components = gameObject.components.ToArray();
			for (int i = 0; i < components.Length; i++) DestroyComponent(components[i]);
			gameObject.destroyed = true;
			if ((object)transform.parent != null) transform.parent.children.Remove(transform);
		}

		static void DestroyComponent(Component component)
		{
			if (component.destroyed) return;
			MonoBehaviour behaviour = component as MonoBehaviour;
			if ((object)behaviour != null)
			{
				RunningCoroutine[] routines = coroutines.ToArray();
				for (int i = 0; i < routines.Length; i++)
				{
					if (ReferenceEquals(routines[i].owner, behaviour)) Stop(routines[i]);
				}
				if (behaviour.awakened) Call(behaviour, "OnDestroy");
			}
			component.destroyed = true;
			component.owner.components.Remove(component);
			liveComponents.Remove(component);
		}

		internal static Camera FindMainCamera()
		{
			for (int i = 0; i < liveComponents.Count; i++)
			{
				Camera camera = liveComponents[i] as Camera;
				if ((object)camera != null && camera.enabled && camera.owner.activeInHierarchy) return camera;
			}
			return null;
		}

		/// <summary>
		/// Runs complete at the start of the next frame, then marks the operation done.
		/// </summary>
		internal static void CompleteNextFrame(AsyncOperation operation, Action complete)
		{
			dueNextFrame.Add(() =>
			{
				try
				{
					complete();
				}
				finally
				{
					if (operation != null) operation.isDone = true;
				}
			});
		}

		/// <summary>
		/// Runs the routine at once up to its first yield. An inactive object starts none, as in the engine.
		/// </summary>
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (owner.destroyed || !owner.owner.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			RunningCoroutine running = new RunningCoroutine(owner, routine);
			coroutines.Add(running);
			Step(running);
			return new Coroutine();
		}

		static void Step(RunningCoroutine running)
		{
			bool more;
			try
			{
				more = running.routine.MoveNext();
			}
			catch (Exception exception)
			{
				Debug.LogException(exception, running.owner);
				more = false;
			}
			if (!more) Stop(running);
			else if (!running.finished) running.Wait(running.routine.Current, frameCount);
		}

		static void Stop(RunningCoroutine running)
		{
			running.finished = true;
			coroutines.Remove(running);
		}

		static void Call(Object target, string methodName)
		{
			MethodInfo method = FindMagicMethod(target.GetType(), methodName);
			if (method == null) return;
			try
			{
				method.Invoke(target, null);
			}
			catch (TargetInvocationException exception)
			{
				Debug.LogException(exception.InnerException, target);
			}
		}

		/// <summary>
		/// The most derived parameterless instance method of that name, of any access.
		/// </summary>
		static MethodInfo FindMagicMethod(Type type, string methodName)
		{
			Dictionary<string, MethodInfo> methods;
			if (!magicMethods.TryGetValue(type, out methods))
			{
				methods = new Dictionary<string, MethodInfo>();
				magicMethods[type] = methods;
			}
			MethodInfo method;
			if (!methods.TryGetValue(methodName, out method))
			{
				for (Type current = type; current != null && method == null; current = current.BaseType)
				{
					method = current.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[methodName] = method;
			}
			return method;
		}

		/// <summary>
		/// A started coroutine and what it waits for.
		/// </summary>
		sealed class RunningCoroutine
		{
			internal readonly MonoBehaviour owner;
			internal readonly IEnumerator routine;
			internal bool finished;
			object instruction;
			int yieldFrame;
			float resumeTime;

			internal RunningCoroutine(MonoBehaviour owner, IEnumerator routine)
			{
				this.owner = owner;
				this.routine = routine;
			}

			internal void Wait(object yielded, int frame)
			{
				instruction = yielded;
				yieldFrame = frame;
				WaitForSeconds wait = yielded as WaitForSeconds;
				if (wait != null) resumeTime = Time.time + wait.seconds;
			}

			/// <summary>
			/// Never in the frame it yielded in. Anything else than the instructions below waits one frame,
			/// like null.
			/// </summary>
			internal bool IsDue(int frame)
			{
				if (frame <= yieldFrame) return false;
				if (instruction is WaitForSeconds) return Time.time >= resumeTime;
				AsyncOperation operation = instruction as AsyncOperation;
				if (operation != null) return operation.isDone;
				CustomYieldInstruction custom = instruction as CustomYieldInstruction;
				if (custom != null) return !custom.keepWaiting;
				return true;
			}
		}
	}
}
