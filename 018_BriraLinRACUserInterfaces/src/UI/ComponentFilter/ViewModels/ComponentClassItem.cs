using BriraLin.RAC.Core.Core;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.ViewModels
{
    /// <summary>
    /// A component class model the condition tab offers, ticked or not.
    /// </summary>
    public class ComponentClassItem
    {
        public ComponentClassModel Value { get; set; }

        public bool IsSelected { get; set; }
    }
}
