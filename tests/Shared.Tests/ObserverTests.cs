/*
 * Checks that a MonoObserver follows one Observable at a time. Changes reach its current callback
 * until StopObserving, until its game object is destroyed, or until StartObserving moves it
 * elsewhere. Score notifies on every Set, and ScoreLabel adds nothing to MonoObserver.
 */
using System.Collections.Generic;
using ElroRia.Moonshots.Shared;
using UnityEngine;
using Xunit;

namespace Shared.Tests
{
	public class ObserverTests
	{
		public class Score : Observable<Score>
		{
			public int Value;

			public void Set(int value)
			{
				Value = value;
				// Notification comes after Value is stored, so callbacks read the new value.
				OnObservableChanged(this);
			}
		}

		public class ScoreLabel : MonoObserver<Score>
		{
		}

		[Fact]
		public void ObserverGetsChangesUntilItStopsOrIsDestroyed()
		{
			Score score = new Score();
			List<int> seen = new List<int>();
			ScoreLabel label = new GameObject("label").AddComponent<ScoreLabel>();

			label.StartObserving(score, (Score changed) => seen.Add(changed.Value));
			score.Set(1);
			label.StopObserving();
			score.Set(2);
			label.StartObserving(score, (Score changed) => seen.Add(changed.Value * 10));
			score.Set(3);
			Object.Destroy(label.gameObject);
			score.Set(4);

			// The first callback sees 1. Set(2) comes while stopped and is missed, the second
			// callback turns 3 into 30, and Set(4) comes after destruction.
			Assert.Equal(new[] { 1, 30 }, seen);
		}

		[Fact]
		public void StartingAgainMovesTheOnlySubscription()
		{
			Score first = new Score();
			Score second = new Score();
			List<int> seen = new List<int>();
			ScoreLabel label = new GameObject("label").AddComponent<ScoreLabel>();

			label.StartObserving(first, (Score changed) => seen.Add(changed.Value));
			// Starting twice on the same observable still gives one notification per change.
			// Starting on second drops first, so seen holds 1 and then 3.
			label.StartObserving(first, (Score changed) => seen.Add(changed.Value));
			first.Set(1);
			label.StartObserving(second, (Score changed) => seen.Add(changed.Value));
			first.Set(2);
			second.Set(3);

			Assert.Equal(new[] { 1, 3 }, seen);
		}

		[Fact]
		public void EachAddNotifiesAndEachRemoveDropsOne()
		{
			Score score = new Score();
			List<int> seen = new List<int>();
			ScoreLabel label = new GameObject("label").AddComponent<ScoreLabel>();
			// Removing an observer that was never added, then setting with no observers, records
			// nothing.
			score.RemoveObserver(label);
			score.Set(0);
			label.StartObserving(score, (Score changed) => seen.Add(changed.Value));

			score.AddObserver(label);
			score.Set(1);
			score.RemoveObserver(label);
			score.Set(2);
			score.ClearObservers();
			score.Set(3);

			// The explicit AddObserver adds a second entry beside the one from StartObserving, so
			// Set(1) is seen twice. One RemoveObserver leaves one entry for Set(2), and
			// ClearObservers drops the rest before Set(3).
			Assert.Equal(new[] { 1, 1, 2 }, seen);
		}
	}
}
