/*
 * Checks the order in which StateMachine calls OnExitState, OnEnterState and UpdateState, and the
 * BlackBoard shared data that states read through sharedData. States record each call in Calls
 * with the other state's type name, or "none", so the whole sequence can be compared.
 */
using System;
using System.Collections.Generic;
using ElroRia.Moonshots.Shared;
using Xunit;

namespace Shared.Tests
{
	public class StateMachineTests
	{
		/// <summary>
		/// Static, so shared by every test in the class; only the ordering test clears and checks
		/// it.
		/// </summary>
		static readonly List<string> Calls = new List<string>();

		class Idle : State
		{
			public override void OnEnterState(IState prevState) { Calls.Add("enter Idle from " + Name(prevState)); }
			public override void UpdateState() { Calls.Add("update Idle " + sharedData.GetData<int>("speed")); }
			public override void OnExitState(IState nextState) { Calls.Add("exit Idle to " + Name(nextState)); }
		}

		class Run : State
		{
			public override void OnEnterState(IState prevState) { Calls.Add("enter Run from " + Name(prevState)); }
			public override void UpdateState() { Calls.Add("update Run " + sharedData.GetData<string>("mode")); }
		}

		class Unused : State
		{
		}

		static string Name(IState state)
		{
			return state == null ? "none" : state.GetType().Name;
		}

		[Fact]
		public void ChangeStateExitsTheOldStateThenEntersTheNewOne()
		{
			Calls.Clear();
			StateMachine machine = new StateMachine();
			machine.AddState<Idle>();
			machine.AddState<Run>();
			machine.AddSharedData("speed", 3);
			machine.AddSharedData("mode", "fast");

			machine.ChangeState<Idle>();
			machine.UpdateMachine();
			// Changing to the current state again records nothing. The change to Run exits Idle
			// before entering Run, and each is given the other state.
			machine.ChangeState<Idle>();
			machine.ChangeState<Run>();
			machine.UpdateMachine();

			Assert.Equal(new[] { "enter Idle from none", "update Idle 3", "exit Idle to Run", "enter Run from Idle", "update Run fast" }, Calls);
			// Type.ToString gives the full name of the nested class,
			// "Shared.Tests.StateMachineTests+Run".
			Assert.Equal(typeof(Run).ToString(), machine.CurrentStateName);
		}

		[Fact]
		public void StateNotAddedOrNoneChosenThrows()
		{
			StateMachine machine = new StateMachine();
			// Updating before any state is chosen, or changing to a state never added, throws
			// NullReferenceException.
			Assert.Throws<NullReferenceException>(() => machine.UpdateMachine());
			machine.AddState<Idle>();
			machine.ChangeState<Idle>();
			Assert.Throws<NullReferenceException>(() => machine.ChangeState<Unused>());
		}

		[Fact]
		public void SharedDataIsReadBackOnlyAsItsExactType()
		{
			BlackBoard board = new BlackBoard();
			board["count"] = 2;

			Assert.Equal(2, board.GetData<int>("count"));
			// GetData casts to the exact stored type, so the boxed int 2 cannot be read as long; a
			// missing key throws KeyNotFoundException.
			Assert.Throws<InvalidCastException>(() => board.GetData<long>("count"));
			Assert.Throws<KeyNotFoundException>(() => board.GetData<int>("missing"));
		}
	}
}
