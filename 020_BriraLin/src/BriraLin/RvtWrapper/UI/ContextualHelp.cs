/*
 * Wraps a host contextual help object and passes Launch and every property straight through to it.
 * It is built either internally around an existing host object or publicly from a help type and
 * topic URL. The internal getter hands the host object back for use by other wrapper code.
 */
using BriraLin.RvtWrapper.Core.UI;
using Rvt = Autodesk.Revit.UI;

namespace BriraLin.RvtWrapper.UI
{
    public class ContextualHelp : IContextualHelp
    {
        internal Rvt.ContextualHelp RevitContextualHelp { get; private set; }

        internal ContextualHelp(Rvt.ContextualHelp contextualHelp) { RevitContextualHelp = contextualHelp; }
        internal Rvt.ContextualHelp GetNativeContextualHelp() { return RevitContextualHelp; }

        public ContextualHelp(ContextualHelpType contextualHelpType, string helpTopicUrl)
        {
            // The wrapper help type is cast by numeric value, so its members must match the host
            // enum's numbering.
            RevitContextualHelp = new Autodesk.Revit.UI.ContextualHelp((Autodesk.Revit.UI.ContextualHelpType)contextualHelpType, helpTopicUrl);
        }

        public void Launch() { RevitContextualHelp.Launch(); }

        public string HelpTopicUrl
        {
            get { return RevitContextualHelp.HelpTopicUrl; }
            set { RevitContextualHelp.HelpTopicUrl = value; }
        }

        public string HelpPath
        {
            get { return this.RevitContextualHelp.HelpPath; }
            set { this.RevitContextualHelp.HelpPath = value; }
        }

        public ContextualHelpType HelpType
        {
            // Casts by number both ways, like the constructor.
            get { return (ContextualHelpType)this.RevitContextualHelp.HelpType; }
            set { this.RevitContextualHelp.HelpType = (Autodesk.Revit.UI.ContextualHelpType)value; }
        }
    }
}
