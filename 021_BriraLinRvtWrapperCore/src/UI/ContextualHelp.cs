/*
 * Contextual help contract with a help type, a help path and a topic URL, all settable, plus
 * Launch. The type enum has implicit values, with None as 0 and the default.
 */
namespace BriraLin.RvtWrapper.Core.UI {
    public enum ContextualHelpType {
        None,
        ContextId,
        Url,
        ChmFile,
    }

    public interface IContextualHelp {
        void Launch();
        string HelpTopicUrl {
            get;
            set;
        }

        string HelpPath {
            get;
            set;
        }

        ContextualHelpType HelpType {
            get;
            set;
        }

    }
}
