/*
 * Command id contract with binding flags, a numeric id and a name. IRevitCommandId inherits the
 * lookups, so any id instance can also find other ids by command name or by postable command.
 */
namespace BriraLin.RvtWrapper.Core.UI {
    public interface IRevitCommandId : IRevitCommandIdStatic {
        bool HasBinding {
            get;
        }

        bool CanHaveBinding {
            get;
        }

        uint Id {
            get;
        }

        string Name {
            get;
        }
    }

    public interface IRevitCommandIdStatic {
        IRevitCommandId LookupCommandId(string commandName);
        IRevitCommandId LookupPostableCommandId(PostableCommand postableCommand);
    }

}
