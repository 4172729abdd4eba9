using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.PropertyChecked.Commands
{
    /// <summary>
    /// What a preview slot of the group window shows: the element previewed.
    /// </summary>
    public class ParentWindowParamers
    {
        public IElementId ElementId { get; set; }
    }
}
