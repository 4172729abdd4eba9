/*
 * A lazily created single state whose only action is on entry, where it calls ActivateService's
 * Show; Execute and Exit do nothing.
 */
using System.Runtime.CompilerServices;
using StateMachine;
using ActivateServices;

namespace States
{
	internal class ReadyState : IStateAction
	{
		private static ReadyState instance;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ReadyState GetInstance()
		{
			// Creates the instance on the first call and returns the same one afterwards.
			return instance ?? (instance = new ReadyState());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ReadyState()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Enter()
		{
			ActivateService.GetInstance().Show();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Execute()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Exit()
		{
		}
	}
}
