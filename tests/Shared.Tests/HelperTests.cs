using System;
using System.Collections.Generic;
using System.Globalization;
using ElroRia.Moonshots.Shared;
using UnityEngine;
using Xunit;

namespace Shared.Tests
{
	public class HelperTests
	{
		[Fact]
		public void TimestampsConvertBothWaysAndTimeTextsFormat()
		{
			DateTime moment = new DateTime(2001, 2, 3, 4, 5, 6, DateTimeKind.Utc);
			Assert.Equal(981173106L, TimestampUtil.ConvertToTimestamp(moment.AddMilliseconds(900)));
			Assert.Equal(moment, TimestampUtil.ConvertToDateTime(981173106));
			Assert.Equal(DateTimeKind.Utc, TimestampUtil.ConvertToDateTime(0).Kind);
			Assert.InRange(TimestampUtil.SecondsTill(TimestampUtil.CurrentTime - 60), -61, -59);

			Assert.Equal("01:02:03", new TimeSpan(1, 1, 2, 3).ToFormattedString());
			CultureInfo culture = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			try
			{
				Assert.Equal("02/03/2001 04:05:06", moment.Ticks.ToDateTimeString());
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void ListsCastAndAddOnlyMissingValues()
		{
			List<string> names = new List<string> { "a", "b" };
			List<object> objects = names.CastToBase<string, object>();
			Assert.Equal(new object[] { "a", "b" }, objects);
			Assert.Equal("a", names.First());
			Assert.Equal("b", names.Last());
			Assert.False(names.Empty());
			Assert.True(new List<int>().Empty());
			Assert.Throws<ArgumentOutOfRangeException>(() => new List<int>().Last());

			Assert.True(names.AddDistinct("c"));
			Assert.False(names.AddDistinct("c"));
			Assert.False(names.AddRangeDistinct(new[] { "a", "d" }));
			Assert.True(names.AddRangeDistinct(new[] { "e" }));
			Assert.Equal(new[] { "a", "b", "c", "d", "e" }, names);
		}

		[Theory]
		[InlineData("a::b::c", "::", "c")]
		[InlineData("abc", "/", "abc")]
		public void SplitLastTakesWhatFollowsTheLastSeparator(string value, string separator, string expected)
		{
			Assert.Equal(expected, value.SplitLast(separator));
		}

		[Fact]
		public void StringsAndTypes()
		{
			Assert.Equal("c", "abc".Last());
			Assert.Equal("Word", "word".ToFirstLetterUpper());
			Assert.Throws<ArgumentOutOfRangeException>(() => "".Last());
			Assert.Throws<ArgumentOutOfRangeException>(() => "".ToFirstLetterUpper());

			Assert.True(typeof(ArgumentException).IsSameOrSubclass(typeof(Exception)));
			Assert.True(typeof(Exception).IsSameOrSubclass(typeof(Exception)));
			Assert.False(typeof(Exception).IsSameOrSubclass(typeof(ArgumentException)));
		}

		[Fact]
		public void RangesAreClosedAndInvalidOnesContainNoRange()
		{
			Range<int> inner = new Range<int>(2, 5);
			Range<int> outer = new Range<int>(0, 10);
			Range<int> reversed = new Range<int>(5, 2);

			Assert.True(inner.ContainsValue(2) && inner.ContainsValue(5));
			Assert.False(inner.ContainsValue(6));
			Assert.True(inner.IsInsideRange(outer));
			Assert.True(outer.ContainsRange(inner));
			Assert.False(outer.IsInsideRange(inner));
			Assert.False(reversed.IsValid());
			Assert.False(reversed.IsInsideRange(outer));
			Assert.False(outer.ContainsRange(reversed));
			Assert.Equal("[2 - 5]", inner.ToString());
		}

		[Fact]
		public void RectsCombineAndIntersect()
		{
			Rect a = new Rect(0, 0, 2, 2);
			Assert.Equal(new Rect(0, 0, 4, 4), a.Combine(new Rect(1, 1, 3, 3)));
			Assert.Equal(new Rect(-1, 0, 5, 4), a.Combine(new[] { new Rect(1, 1, 3, 3), new Rect(-1, 0, 1, 1) }));
			Assert.Equal(a, a.Combine(new Rect[0]));
			Assert.Equal(new Rect(1, 1, 1, 1), a.Intersect(new Rect(1, 1, 3, 3)));
			Assert.Equal(new Rect(3, 0, -1, 1), a.Intersect(new Rect(3, 0, 1, 1)));
		}

		[Theory]
		[InlineData(-1, 1, 3, 1, true)]
		[InlineData(0.5f, 0.5f, 1, 1, true)]
		[InlineData(-1, 3, 3, -1, true)]
		[InlineData(-1, 3, 1, 5, false)]
		[InlineData(-1, 3, 3, 3, false)]
		[InlineData(1, -2, 1, -1, false)]
		public void SegmentIntersectsRect(float x0, float y0, float x1, float y1, bool expected)
		{
			Assert.Equal(expected, new Rect(0, 0, 2, 2).Intersects(x0, y0, x1, y1));
		}
	}
}
