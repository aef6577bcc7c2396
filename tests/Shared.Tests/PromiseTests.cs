/*
 * Exercises Promise and Promise<int>: chaining with Then, ThenAll and ThenSequence, the
 * Promise.All and Promise.Sequence helpers, how rejection travels down a chain, and the exceptions
 * for settling twice. Callbacks registered on a pending promise run synchronously, in registration
 * order, inside the Resolve call. The tests read each resulting promise's State and Error through
 * IPromiseStatus or a cast to Promise.
 */
using System;
using System.Collections.Generic;
using ElroRia.Moonshots.Shared;
using Xunit;

namespace Shared.Tests
{
	public class PromiseTests
	{
		[Fact]
		public void ThenFormsAllAndSequenceRunInOrderAndCarryTypedResults()
		{
			List<string> log = new List<string>();
			Promise start = new Promise();
			Promise<int> number = new Promise<int>();
			Promise other = new Promise();

			start.Then(() => log.Add("then"));
			IPromise chained = start.Then(() => { log.Add("func"); return Promise.Resolved(); });
			IPromise<int> typed = start.Then<int>(() => number);
			typed.Then((int value) => log.Add("typed " + value));
			IPromise all = start.ThenAll(other, Promise.Resolved());
			IPromise sequence = start.ThenSequence(
				() => { log.Add("step 1"); return Promise.Resolved(); },
				() => { log.Add("step 2"); return Promise.Resolved(); });
			// Nothing runs while start is pending.
			Assert.Empty(log);

			start.Resolve();
			// Both steps run within start.Resolve because each returns an already resolved
			// promise.
			Assert.Equal(new[] { "then", "func", "step 1", "step 2" }, log);
			Assert.Equal(Statuses.Resolved, ((IPromiseStatus)chained).State);
			// all still waits on other. typed waits on number, so "typed 7" is only appended once
			// number resolves, as the fifth entry.
			Assert.Equal(Statuses.Pending, ((IPromiseStatus)all).State);

			number.Resolve(7);
			other.Resolve();
			Assert.Equal("typed 7", log[4]);
			Assert.Equal(Statuses.Resolved, ((IPromiseStatus)all).State);
			Assert.Equal(Statuses.Resolved, ((IPromiseStatus)sequence).State);
			// All with no promises returns the same shared instance as Promise.Resolved().
			Assert.Same(Promise.Resolved(), Promise.All());

			// Settled promises run new callbacks at once, the typed one with its stored result.
			int late = 0;
			// typed is already resolved, so the callback runs at once with the stored 7.
			typed.Then((int value) => late = value);
			Assert.Equal(7, late);
			Exception error = new Exception("no");
			Exception seen = null;
			// A rejected promise skips the success callback and passes the same exception object
			// to the failure callback.
			Promise.Rejected(error).Then(() => log.Add("never"), (Exception e) => seen = e);
			Assert.Same(error, seen);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void RejectionRunsEveryFailCallbackDownTheChain(bool sourceAlreadyResolved)
		{
			Exception error = new Exception("lost");
			List<string> failed = new List<string>();
			Promise source = new Promise();
			if (sourceAlreadyResolved) source.Resolve();

			// This fail callback also runs when the promise returned by its own continuation
			// rejects. The rejection then flows to second, third and the typed callback, each
			// getting the same exception; fourth's rejection comes from an already rejected
			// Promise<int>.
			IPromise first = source.Then(() => Promise.Rejected(error), (Exception e) => failed.Add("first " + e.Message));
			IPromise<int> second = first.Then<int>(() => new Promise<int>(), (Exception e) => failed.Add("second " + e.Message));
			IPromise third = second.Then(() => Promise.Resolved(), (Exception e) => failed.Add("third " + e.Message));
			second.Then((int value) => failed.Add("typed success"), (Exception e) => failed.Add("typed " + e.Message));
			Promise<int> rejectedNumber = new Promise<int>();
			rejectedNumber.Reject(error);
			source.Then<int>(() => rejectedNumber, (Exception e) => failed.Add("fourth " + e.Message));
			if (!sourceAlreadyResolved) source.Resolve();

			Assert.Equal(new[] { "first lost", "second lost", "third lost", "typed lost", "fourth lost" }, failed);
			// The end of the chain keeps the original exception object rather than a wrapper.
			Assert.Same(error, ((Promise)third).Error);
		}

		[Fact]
		public void RejectedSourceRejectsEveryFormAndNullContinuationRejects()
		{
			Exception error = new Exception("down");
			Promise source = new Promise();
			IPromise func = source.Then(() => Promise.Resolved());
			IPromise<string> typed = source.Then<string>(() => new Promise<string>());
			IPromise all = source.ThenAll(Promise.Resolved());
			IPromise sequence = source.ThenSequence(() => Promise.Resolved());
			source.Reject(error);

			// Rejecting the source rejects every chained form with that same exception.
			foreach (IPromise promise in new IPromise[] { func, typed, all, sequence })
			{
				Assert.Equal(Statuses.Rejected, ((IPromiseStatus)promise).State);
				Assert.Same(error, ((Promise)promise).Error);
			}

			// A null continuation yields a rejected promise with "Invalid Next Promise" instead of
			// throwing at the call.
			IPromise nullNext = Promise.Resolved().Then((Func<IPromise>)null);
			Assert.Equal("Invalid Next Promise", ((Promise)nullNext).Error.Message);
			IPromise<int> nullTyped = Promise.Resolved().Then<int>(null);
			Assert.Equal("Invalid Next Promise", ((Promise)nullTyped).Error.Message);
		}

		[Fact]
		public void SettlingTwiceThrows()
		{
			Promise resolved = new Promise();
			resolved.Resolve();
			// Once settled, any further Resolve or Reject throws InvalidOperationException, for
			// typed and untyped promises alike.
			Assert.Throws<InvalidOperationException>(() => resolved.Resolve());
			Assert.Throws<InvalidOperationException>(() => resolved.Reject(new Exception()));
			Promise<int> rejected = new Promise<int>();
			rejected.Reject(new Exception());
			Assert.Throws<InvalidOperationException>(() => rejected.Resolve(1));
		}

		[Fact]
		public void AllTakesTheFirstRejectionAndNeverResolvesAfterIt()
		{
			Promise a = new Promise();
			Promise b = new Promise();
			Promise c = new Promise();
			IPromise all = Promise.All(new List<IPromise> { a, b, c });
			Exception first = new Exception("first");

			// The first rejection sets all's Error; the later rejection and the resolution leave
			// it rejected with that first exception.
			a.Reject(first);
			b.Reject(new Exception("second"));
			c.Resolve();

			Assert.Equal(Statuses.Rejected, ((IPromiseStatus)all).State);
			Assert.Same(first, ((Promise)all).Error);
		}

		[Theory]
		[InlineData(0)]
		[InlineData(1)]
		public void NullStepInSequenceRejects(int nullIndex)
		{
			int ran = 0;
			Func<IPromise>[] steps = new Func<IPromise>[]
			{
				() => { ran++; return Promise.Resolved(); },
				() => { ran++; return Promise.Resolved(); }
			};
			// Steps before the null one still run: index 0 means none ran, index 1 means one ran.
			steps[nullIndex] = null;

			IPromise result = Promise.Sequence(steps);

			Assert.Equal(Statuses.Rejected, ((IPromiseStatus)result).State);
			Assert.Equal("Invalid Function", ((Promise)result).Error.Message);
			Assert.Equal(nullIndex, ran);
		}

		[Fact]
		public void RejectedStepStopsTheSequence()
		{
			Exception error = new Exception("step");
			Promise pending = new Promise();
			bool lastRan = false;
			List<Func<IPromise>> steps = new List<Func<IPromise>>
			{
				() => pending,
				() => Promise.Rejected(error),
				() => { lastRan = true; return Promise.Resolved(); }
			};

			IPromise result = Promise.Sequence(steps);
			// The sequence waits on the pending first step. Once that resolves, the second step
			// rejects, the sequence takes its exception, and the third step never runs.
			Assert.Equal(Statuses.Pending, ((IPromiseStatus)result).State);
			pending.Resolve();

			Assert.Same(error, ((Promise)result).Error);
			Assert.False(lastRan);
		}
	}
}
