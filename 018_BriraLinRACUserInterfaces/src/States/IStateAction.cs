namespace StateMachine
{
	/// <summary>
	/// A state of the licence state machine: Enter and Exit bracket the state, Execute runs its work.
	/// </summary>
	internal interface IStateAction
	{
		void Enter();

		void Execute();

		void Exit();
	}
}
