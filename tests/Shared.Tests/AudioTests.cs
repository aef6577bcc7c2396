using System.Collections.Generic;
using ElroRia.Moonshots.Shared;
using EngineHost;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

namespace Shared.Tests
{
	/// <summary>
	/// A DynamicAudioSystem handed to Systems, played frame by frame (frames of 0.25 s; clips last 1 s).
	/// </summary>
	public class AudioTests : SceneObjects
	{
		readonly DynamicAudioSystem audio;

		public AudioTests()
		{
			audio = Add("Audio").AddComponent<DynamicAudioSystem>();
			Systems.Register(audio);
			Host.RunFrame(0.25f);
		}

		static AudioAsset Asset(string name, AudioAsset.MultipleInstancesPolicy policy, AudioMixerGroup group = null, int priority = 0)
		{
			AudioAsset asset = ScriptableObject.CreateInstance<AudioAsset>();
			asset.name = name;
			asset.Clips.Add(AudioClip.Create(name, 44100, 1, 44100, false));
			asset.PlayPolicy = policy;
			asset.MixerGroup = group;
			asset.Priority = priority;
			return asset;
		}

		static void Frames(int count)
		{
			for (int i = 0; i < count; i++) Host.RunFrame(0.25f);
		}

		[Fact]
		public void PlayPlaysTheAssetOnAPooledSourceUntilItsClipEnds()
		{
			AudioMixerGroup group = new AudioMixerGroup();
			AudioAsset asset = Asset("Click", AudioAsset.MultipleInstancesPolicy.AlwaysPlay, group);
			asset.Volumen = 0.5f;

			AudioSource source = audio.Play(asset);

			Assert.True(source.isPlaying);
			Assert.Same(asset.Clips[0], source.clip);
			Assert.Same(group, source.outputAudioMixerGroup);
			Assert.Equal(0.5f, source.volume);
			Assert.Equal("Click", source.name);
			Frames(5);
			Assert.False(source.isPlaying);
			Assert.Null(audio.Play(null));
		}

		[Fact]
		public void PlayFollowsEachMultipleInstancesPolicy()
		{
			AudioAsset always = Asset("Always", AudioAsset.MultipleInstancesPolicy.AlwaysPlay);
			always.NoRepeatDuration = 1f;
			Assert.NotNull(audio.Play(always));
			Assert.Null(audio.Play(always));
			Frames(5);
			Assert.NotNull(audio.Play(always));

			AudioAsset dontPlay = Asset("DontPlay", AudioAsset.MultipleInstancesPolicy.DontPlay);
			Assert.NotNull(audio.Play(dontPlay));
			Assert.Null(audio.Play(dontPlay));
			Frames(5);
			Assert.NotNull(audio.Play(dontPlay));

			AudioAsset overriding = Asset("Override", AudioAsset.MultipleInstancesPolicy.OverrideExisting);
			AudioSource first = audio.Play(overriding);
			Frames(2);
			Assert.Same(first, audio.Play(overriding));
			Frames(3);
			Assert.True(first.isPlaying);
		}

		[Fact]
		public void AFullPoolStealsTheLowestPrioritySourceOfTheSameMixerGroup()
		{
			AudioMixerGroup music = new AudioMixerGroup();
			AudioMixerGroup effects = new AudioMixerGroup();
			AudioAsset otherGroup = Asset("Other", AudioAsset.MultipleInstancesPolicy.AlwaysPlay, effects, 0);
			AudioAsset low = Asset("Low", AudioAsset.MultipleInstancesPolicy.AlwaysPlay, music, 2);
			AudioAsset middle = Asset("Middle", AudioAsset.MultipleInstancesPolicy.AlwaysPlay, music, 3);
			List<AudioSource> lowSources = new List<AudioSource>();
			for (int i = 0; i < 5; i++) audio.Play(otherGroup, true);
			for (int i = 0; i < 5; i++) lowSources.Add(audio.Play(low, true));
			for (int i = 0; i < AudioSystem.MAX_SOUNDS - 10; i++) Assert.NotNull(audio.Play(middle, true));

			AudioSource stolen = audio.Play(Asset("High", AudioAsset.MultipleInstancesPolicy.AlwaysPlay, music, 5));

			Assert.Contains(stolen, lowSources);
			Assert.Equal("High", stolen.name);
			Assert.Null(audio.Play(Asset("Equal", AudioAsset.MultipleInstancesPolicy.AlwaysPlay, music, 2)));
		}

		[Fact]
		public void AFollowingSourceMovesWithItsTargetUntilItStops()
		{
			GameObject target = Add("Car");
			target.transform.position = new Vector3(1f, 2f, 3f);
			AudioSource source = audio.Play(Asset("Engine", AudioAsset.MultipleInstancesPolicy.AlwaysPlay), false, target.transform, true);
			Assert.True(source.transform.position == new Vector3(1f, 2f, 3f));

			target.transform.position = new Vector3(4f, 5f, 6f);
			Frames(1);
			Assert.True(source.transform.position == new Vector3(4f, 5f, 6f));

			Frames(4);
			target.transform.position = new Vector3(7f, 8f, 9f);
			Frames(1);
			Assert.True(source.transform.position == new Vector3(4f, 5f, 6f));

			AudioAsset horn = Asset("Horn", AudioAsset.MultipleInstancesPolicy.OverrideExisting);
			AudioSource honking = audio.Play(horn, true, target.transform, true);
			Assert.Same(honking, audio.Play(horn, true));
			Frames(1);
			Assert.True(honking.transform.position == Vector3.zero);
		}

		[Fact]
		public void StopStopsEverySourceOfThatAssetOnly()
		{
			AudioAsset rain = Asset("Rain", AudioAsset.MultipleInstancesPolicy.AlwaysPlay);
			AudioSource first = audio.Play(rain, true);
			AudioSource second = audio.Play(rain, true);
			AudioSource wind = audio.Play(Asset("Wind", AudioAsset.MultipleInstancesPolicy.AlwaysPlay), true);

			audio.Stop(rain);

			Assert.NotSame(first, second);
			Assert.False(first.isPlaying);
			Assert.False(second.isPlaying);
			Assert.True(wind.isPlaying);
		}

		[Fact]
		public void FadeOutSourceFadesOnlyALoopingSourceToSilenceAndStopsIt()
		{
			AudioSource looping = audio.Play(Asset("Loop", AudioAsset.MultipleInstancesPolicy.AlwaysPlay), true);
			AudioSource once = audio.Play(Asset("Once", AudioAsset.MultipleInstancesPolicy.AlwaysPlay));

			audio.FadeOutSource(looping, 1f);
			audio.FadeOutSource(once, 1f);
			Frames(2);
			Assert.Equal(0.25f, looping.volume);
			Assert.True(looping.isPlaying);
			Assert.Equal(1f, once.volume);
			Frames(2);
			Assert.False(looping.isPlaying);
		}
	}
}
