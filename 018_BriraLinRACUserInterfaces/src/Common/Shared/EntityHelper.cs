using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.Helpers
{
    /// <summary>
    /// What the current project model holds about a Revit element.
    /// </summary>
    public static class EntityHelper
    {
        /// <summary>
        /// The component type the element is mapped to in the current project model; Null when it
        /// is mapped to none (or no project is open).
        /// </summary>
        public static ComponentType GetComponentType(Element element)
        {
            if (element == null)
            {
                return ComponentType.Null;
            }
            var model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            if (model == null)
            {
                return ComponentType.Null;
            }
            var instance = model.ModelComponentManager.GetModelInstances(element.Id.IntegerValue.ToString())
                .FirstOrDefault(i => i.ComponentDef != null);
            return instance == null ? ComponentType.Null : instance.ComponentDef.TypeId;
        }
    }
}
