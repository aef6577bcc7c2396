using System;
using ElroRia.Moonshots.Shared;
using EngineHost;
using UnityEngine;
using Xunit;

namespace Shared.Tests
{
	/// <summary>
	/// Promise delays run as coroutines on the registered UpdatesSystem.
	/// </summary>
	public class DelayTests : SceneObjects
	{
		public DelayTests()
		{
			Systems.Register(Add("Updates").AddComponent<UpdatesSystem>());
			Host.RunFrame(0.25f);
		}

		public override void Dispose()
		{
			Time.timeScale = 1f;
			base.Dispose();
		}

		[Fact]
		public void WaitForSecondsPassesTheResultOnAfterThatMuchScaledTime()
		{
			Promise<string> source = new Promise<string>();
			string received = null;
			source.WaitForSeconds(1f).Then(result => received = result);
			for (int i = 0; i < 3; i++) Host.RunFrame(0.4f);
			source.Resolve("done");

			Time.timeScale = 0f;
			for (int i = 0; i < 5; i++) Host.RunFrame(0.4f);
			Assert.Null(received);
			Time.timeScale = 1f;
			Host.RunFrame(0.4f);
			Host.RunFrame(0.4f);
			Assert.Null(received);
			Host.RunFrame(0.4f);
			Assert.Equal("done", received);
		}

		[Theory]
		[InlineData(0)]
		[InlineData(3)]
		public void WaitFramesPassesTheResultOnAfterThatManyFrames(int frames)
		{
			Promise<int> source = new Promise<int>();
			int received = 0;
			source.WaitFrames(frames).Then(result => received = result);
			source.Resolve(7);
			for (int i = 0; i < frames; i++)
			{
				Assert.Equal(0, received);
				Host.RunFrame(0.1f);
			}
			Assert.Equal(7, received);
		}

		[Fact]
		public void UntypedDelaysResolveTheirPromise()
		{
			Promise source = new Promise();
			IPromise seconds = source.WaitForSeconds(0.5f);
			IPromise frames = source.WaitFrames(1);
			source.Resolve();
			Host.RunFrame(0.6f);
			Assert.Equal(Statuses.Resolved, ((IPromiseStatus)seconds).State);
			Assert.Equal(Statuses.Resolved, ((IPromiseStatus)frames).State);
		}

		[Fact]
		public void EachDelayPassesARejectionOn()
		{
			Exception error = new Exception("source failed");
			Promise<int> source = new Promise<int>();
			IPromise[] delayed = { ((IPromise)source).WaitForSeconds(1f), ((IPromise)source).WaitFrames(1), source.WaitForSeconds(1f), source.WaitFrames(1) };
			source.Reject(error);
			foreach (IPromise promise in delayed) Assert.Same(error, ((Promise)promise).Error);
		}

		[Fact]
		public void RandomPromiseResolvesOrRejectsAndPassesARejectionOn()
		{
			int resolved = 0;
			int rejected = 0;
			for (int i = 0; i < 64; i++)
			{
				Promise.Resolved().RandomPromise().Then(() => { resolved++; }, exception => { rejected++; });
			}
			Assert.True(resolved > 0 && rejected > 0 && resolved + rejected == 64);

			Exception error = new Exception("source failed");
			Exception received = null;
			Promise.Rejected(error).RandomPromise().Then(() => { }, exception => { received = exception; });
			Assert.Same(error, received);
		}
	}
}
