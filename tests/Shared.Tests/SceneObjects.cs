using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Shared.Tests
{
	/// <summary>
	/// The game objects a test makes through Add, destroyed after it.
	/// </summary>
	public abstract class SceneObjects : IDisposable
	{
		readonly List<GameObject> objects = new List<GameObject>();

		protected GameObject Add(string name)
		{
			GameObject gameObject = new GameObject(name);
			objects.Add(gameObject);
			return gameObject;
		}

		public virtual void Dispose()
		{
			objects.ForEach(Object.Destroy);
		}
	}
}
