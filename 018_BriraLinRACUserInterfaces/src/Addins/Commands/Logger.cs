using log4net;

namespace BriraLin.RAC.UserInterfaces.Addins.Commands
{
    /// <summary>
    /// Names the action a command is doing in every log line written meanwhile: PushAction puts
    /// "action (command)" on log4net's nested context, PopAction takes it off again.
    /// </summary>
    public static class Logger
    {
        private const string ContextName = "NDC";

        public static void PushAction(string actionName, string commandName)
        {
            ThreadContext.Stacks[ContextName].Push(actionName + " (" + commandName + ")");
        }

        public static void PopAction()
        {
            ThreadContext.Stacks[ContextName].Pop();
        }
    }
}
