/*
 * Keeps one instance per state type, created by AddState, and switches among them with
 * ChangeState, which calls OnExitState on the old state before OnEnterState on the new one. Every
 * state added holds the same BlackBoard, which AddSharedData fills, so states pass data through
 * it. UpdateMachine calls the current state, so a ChangeState must come first.
 */
using System.Collections.Generic;
using System;

namespace ElroRia.Moonshots.Shared
{
    [System.Serializable]
    public class StateMachine : GenericStateMachine<State>
    {}

    [System.Serializable]
    public class GenericStateMachine<T> where T : State
    {
        BlackBoard sharedData = new BlackBoard();
        Dictionary<System.Type, T> states = new Dictionary<System.Type, T>();

        public IState CurrentState { get; private set; }
        public string CurrentStateName { get; private set; }

        /// <summary>
        /// S must have been registered with AddState; otherwise GetState yields null and the
        /// OnEnterState call throws NullReferenceException.
        /// </summary>
        public void ChangeState<S>() where S : State
        {
            IState _state = GetState<S>();
            // Asking for the state that is already current does nothing, so neither hook fires.
            if (CurrentState != _state)
            {
                if (CurrentState != null)
                    CurrentState.OnExitState(_state);

                IState _prevState = CurrentState;
                CurrentState = _state;

                CurrentState.OnEnterState(_prevState);
                CurrentStateName = CurrentState.ToString();
            }
        }

        public void UpdateMachine()
        {
            CurrentState.UpdateState();
        }

        IState GetState<S>() where S : State
        {
            T _state;
            states.TryGetValue(typeof(S), out _state);

            return _state;
        }

        public void AddState<S>() where S : State, new()
        {
            // A second AddState for the same type keeps the first instance.
            if (!states.ContainsKey(typeof(S)))
            {
                S _state = new S();
                _state.sharedData = sharedData;

                states[typeof(S)] = _state as T;
            }
        }

        public void AddSharedData(string key, object Data)
        {
            sharedData[key] = Data;
        }
    }
}
