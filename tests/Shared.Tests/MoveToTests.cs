/*
 * Tests MoveTo moving an object frame by frame along MoveToStep waypoints. The constructor
 * registers an UpdatesSystem and runs one 0.25 s frame. Each waypoint gets a 10 by 10
 * RectTransform, an Image, and linear X and Y curves from 0 to 1 over one second, so progress
 * along a leg equals elapsed time. The tests advance time with Host.RunFrame and compare
 * positions.
 */
using System.Collections.Generic;
using ElroRia.Moonshots.Shared;
using EngineHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Shared.Tests
{
	/// <summary>
	/// MoveTo runs on the UpdatesSystem over waypoints made as a scene holds them (Image, RectTransform).
	/// </summary>
	public class MoveToTests : SceneObjects
	{
		public MoveToTests()
		{
			Systems.Register(Add("Updates").AddComponent<UpdatesSystem>());
			Host.RunFrame(0.25f);
		}

		MoveToStep Step(Vector3 position)
		{
			GameObject gameObject = Add("Waypoint");
			RectTransform rectTransform = gameObject.AddComponent<RectTransform>();
			rectTransform.sizeDelta = new Vector2(10f, 10f);
			rectTransform.position = position;
			gameObject.AddComponent<Image>();
			MoveToStep step = gameObject.AddComponent<MoveToStep>();
			step.positionXOverTime = AnimationCurve.Linear(0f, 0f, 1f, 1f);
			step.positionYOverTime = AnimationCurve.Linear(0f, 0f, 1f, 1f);
			return step;
		}

		[Fact]
		public void StartMoveMovesAlongTheWaypointsFrameByFrameAndEndsOnTheLast()
		{
			MoveToStep first = Step(new Vector3(100f, 0f, 2f));
			MoveToStep last = Step(new Vector3(100f, 100f, 4f));
			GameObject mover = Add("Coin");
			mover.SetActive(false);
			MoveTo moveTo = mover.AddComponent<MoveTo>();

			// StartMove hides the first waypoint's Image and activates the inactive mover. It also
			// places the mover at once, before any further frame runs.
			moveTo.StartMove(Vector3.zero, new List<MoveToStep> { first, last });

			Assert.False(first.GetComponent<Image>().enabled);
			Assert.True(mover.activeSelf);
			Assert.InRange(first.position.x, 95f, 105f);
			Assert.InRange(last.position.y, 95f, 105f);
			// The mover starts a quarter along the first leg, matching the last 0.25 s frame: x is
			// 100 × 0.25 = 25 and y is 0. z is 2, the first waypoint's, rather than being
			// interpolated from 0.
			Assert.True(mover.transform.position == new Vector3(first.position.x * 0.25f, first.position.y * 0.25f, 2f));
			Host.RunFrame(0.25f);
			Assert.True(mover.transform.position == new Vector3(first.position.x * 0.5f, first.position.y * 0.5f, 2f));
			// This frame passes the first waypoint by 0.1 s: the next leg starts 0.1 s along.
			Host.RunFrame(0.6f);
			// By then 0.25 + 0.25 + 0.6 = 1.1 s have passed, so the second leg is at t = 0.1: x =
			// lerp(100, 100, 0.1) = 100 and y = lerp(0, 100, 0.1) = 10, compared to three
			// decimals.
			Assert.Equal(Mathf.Lerp(first.position.x, last.position.x, 0.1f), mover.transform.position.x, 3);
			Assert.Equal(Mathf.Lerp(first.position.y, last.position.y, 0.1f), mover.transform.position.y, 3);
			// Ten more 0.25 s frames run well past the end of the second leg, and the mover must
			// rest exactly on the last waypoint.
			for (int i = 0; i < 10; i++) Host.RunFrame(0.25f);
			Assert.True(mover.transform.position == last.position);
		}

		[Fact]
		public void StartMoveWithoutWaypointsStaysAtTheStart()
		{
			MoveTo moveTo = Add("Coin").AddComponent<MoveTo>();
			// With an empty waypoint list, the mover is still at the start position after a frame.
			moveTo.StartMove(new Vector3(1f, 2f, 3f), new List<MoveToStep>());
			Host.RunFrame(0.25f);
			Assert.True(moveTo.transform.position == new Vector3(1f, 2f, 3f));
		}
	}
}
