using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.ViewModels
{
    /// <summary>
    /// What the filter's other tabs read of the condition tab: the class models ticked, the typed name
    /// chosen and which tab holds the type being chosen.
    /// </summary>
    public partial class ComponentFilterConditionViewModel
    {
        /// <summary>The mark of the condition tab as the holder of the type being chosen.</summary>
        public const string TypeHolder = "Condition";

        private readonly IList<ComponentClassItem> _componentClasses = new List<ComponentClassItem>();

        /// <summary>
        /// The component class models the condition offers (none of this product's classes has one).
        /// </summary>
        public IList<ComponentClassItem> ComponentClasses
        {
            get { return _componentClasses; }
        }

        /// <summary>The tab (TypeHolder of the condition or value tab) holding the type being chosen.</summary>
        public string CurrentTypeHolder { get; set; }

        public string SelectedTypedName { get; set; }
    }
}
