using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.PropertyChecked.Models
{
    /// <summary>
    /// A component as the property pane displays it: its element, and for a group (二级分组) the elements
    /// of the group's members.
    /// </summary>
    public class DisplayerInstance
    {
        public DisplayerInstance(ModelInstance component)
        {
            Component = component;
            Instance = component == null ? null : component.Instance;
            ListInstance = new List<IElement>();
        }

        public ModelInstance Component { get; private set; }

        public IElement Instance { get; set; }

        /// <summary>
        /// The members' elements of a group; empty for a single component.
        /// </summary>
        public IList<IElement> ListInstance { get; private set; }

        public bool IsGroupInstance
        {
            get { return ListInstance.Count > 0; }
        }
    }
}
