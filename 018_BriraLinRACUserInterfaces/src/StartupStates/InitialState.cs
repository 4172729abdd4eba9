/*
 * A startup state over StartupContext that adds nothing to StateBase, so all its behaviour is
 * inherited.
 */
using StateMachines;
using Startup;

namespace StartupStates
{
	internal class InitialState : StateBase<StartupContext>
	{
	}
}
