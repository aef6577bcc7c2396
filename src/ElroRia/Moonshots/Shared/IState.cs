/*
 * Declares the enter, update and exit hooks a state machine calls, plus a State base whose hooks
 * do nothing.
 */
namespace ElroRia.Moonshots.Shared
{
	public interface IState
	{
		void OnEnterState(IState prevState);
		void UpdateState();
		void OnExitState(IState nextState);
	}

	[System.Serializable]
	public class State : IState
	{
		/// <summary>
		/// AddState assigns the machine's shared BlackBoard here.
		/// </summary>
		public BlackBoard sharedData { get; set;}
		public virtual void OnEnterState(IState prevState) {}
        public virtual void UpdateState() {}
        public virtual void OnExitState(IState nextState) {}
	}
}
