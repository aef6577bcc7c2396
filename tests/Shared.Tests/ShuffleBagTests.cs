/*
 * Checks ShuffleBag drawing. Add with a count puts an item in that many times, and Size counts
 * every entry. Each round of Size draws returns each entry once, in any order, and Next(out)
 * reports when a round is used up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElroRia.Moonshots.Shared;
using Xunit;

namespace Shared.Tests
{
	public class ShuffleBagTests
	{
		[Fact]
		public void EachRoundDrawsEveryItemOnceAndNextStartsTheNextRound()
		{
			ShuffleBag<string> bag = new ShuffleBag<string>();
			bag.Add("a");
			bag.Add("b", 2);
			bag.Add("c");

			for (int round = 0; round < 3; round++)
			{
				List<string> drawn = new List<string>();
				for (int i = 0; i < bag.Size; i++) drawn.Add(bag.Next());
				// Sorting makes the check independent of shuffle order; "b", added with count 2,
				// appears twice per round. Three rounds confirm that Next starts a new round after
				// Size draws.
				Assert.Equal(new[] { "a", "b", "b", "c" }, drawn.OrderBy(item => item));
			}
			Assert.Contains(bag.NextRandom(), new[] { "a", "b", "c" });
		}

		[Fact]
		public void NextOutReturnsFalseOnceTheRoundIsUsedUp()
		{
			ShuffleBag<int> bag = new ShuffleBag<int>();
			int item;
			Assert.False(bag.Next(out item));
			bag.Add(1);
			bag.Add(2);
			bag.Add(3);

			List<int> drawn = new List<int>();
			while (bag.Next(out item)) drawn.Add(item);

			Assert.Equal(new[] { 1, 2, 3 }, drawn.OrderBy(value => value));
			// Past the round's end, Next(out) returns false and sets item to 0; ResetIndex makes
			// draws available again.
			Assert.False(bag.Next(out item));
			Assert.Equal(0, item);
			bag.ResetIndex();
			Assert.True(bag.Next(out item));
		}

		[Fact]
		public void EmptyBagThrowsOnNextAndNextRandom()
		{
			ShuffleBag<int> bag = new ShuffleBag<int>();
			// An empty bag throws ArgumentOutOfRangeException from Next and NextRandom, while
			// Next(out) returns false.
			Assert.Throws<ArgumentOutOfRangeException>(() => bag.Next());
			Assert.Throws<ArgumentOutOfRangeException>(() => bag.NextRandom());
		}
	}
}
