using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ViewModel
{
    /// <summary>
    /// A component shown in a Revit view: its element (by id), its family's name, the view and its
    /// category (whose id is its component type's number).
    /// </summary>
    public class MRevitViewComponent
    {
        public MRevitViewComponent(string id, string componentName, IElementId viewId, IElement element, IElementId categoryId)
        {
            Id = id;
            ComponentName = componentName;
            ViewId = viewId;
            Element = element;
            ComponentTypeId = categoryId.IntegerValue;
        }

        public string Id { get; private set; }

        public string ComponentName { get; private set; }

        public IElementId ViewId { get; private set; }

        public IElement Element { get; private set; }

        public int ComponentTypeId { get; private set; }
    }
}
