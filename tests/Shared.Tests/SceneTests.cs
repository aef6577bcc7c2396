/*
 * Tests SceneManagerUtils loading a scene and resolving the given Promise once it has loaded. The
 * constructor registers an UpdatesSystem and calls SceneManagerUtils.Init before any load. Each
 * test then runs 0.1 s frames with Host.RunFrame and checks the promise state.
 */
using System;
using ElroRia.Moonshots.Shared;
using EngineHost;
using Xunit;

namespace Shared.Tests
{
	/// <summary>
	/// The stand-in loads any scene name as an empty scene in the next frame.
	/// </summary>
	public class SceneTests : SceneObjects
	{
		public SceneTests()
		{
			Systems.Register(Add("Updates").AddComponent<UpdatesSystem>());
			SceneManagerUtils.Init();
		}

		[Fact]
		public void LoadSceneResolvesOnceTheSceneHasLoaded()
		{
			Promise loaded = new Promise();
			SceneManagerUtils.LoadScene("Menu", true, loaded);
			Assert.Equal(Statuses.Pending, loaded.State);
			Host.RunFrame(0.1f);
			Assert.Equal(Statuses.Resolved, loaded.State);
		}

		[Fact]
		public void LoadSceneAsyncResolvesOnceTheSceneHasLoaded()
		{
			Promise loaded = new Promise();
			// LoadSceneAsync is a coroutine and runs only once started, here on the registered
			// UpdatesSystem.
			Systems.Get<UpdatesSystem>().StartCoroutine(SceneManagerUtils.LoadSceneAsync("World", false, loaded));
			Assert.Equal(Statuses.Pending, loaded.State);
			Host.RunFrame(0.1f);
			Assert.Equal(Statuses.Resolved, loaded.State);
		}

		[Fact]
		public void LoadSceneRefusesASecondPendingLoadButTakesOneFromItsCallback()
		{
			Promise first = new Promise();
			Promise again = new Promise();
			SceneManagerUtils.LoadScene("Battle", false, first);
			// While a load is pending, a second LoadScene throws ArgumentException. A load started
			// from the first promise's Then callback is accepted and resolves one frame later.
			Assert.Throws<ArgumentException>(() => SceneManagerUtils.LoadScene("Battle", false, new Promise()));
			first.Then(() => SceneManagerUtils.LoadScene("Battle", false, again));

			Host.RunFrame(0.1f);
			Assert.Equal(Statuses.Resolved, first.State);
			Assert.Equal(Statuses.Pending, again.State);
			Host.RunFrame(0.1f);
			Assert.Equal(Statuses.Resolved, again.State);
		}
	}
}
