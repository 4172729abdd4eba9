/*
 * A state with Enter, Execute and Exist steps, contravariant in its class argument.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Activate.Common.StateMachine
{
    public interface IStateMachine<in T> where T : class
    {
        void Enter(T t);
        void Execute(T t);
        void Exist(T t);
    }
}
