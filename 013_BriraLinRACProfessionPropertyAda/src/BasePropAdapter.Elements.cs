using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.ProfessionPropertyAdapter
{
    /// <summary>
    /// What the adapters read of a selected element: whether it is a type, and the number of the
    /// component type its instance in the active model is of.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Whether the element is a family type, whose changes reach every element of that type.
        /// </summary>
        public static bool IsTypeInfluence(IElement element)
        {
            return element is IFamilySymbol;
        }

        /// <summary>
        /// The number of the component type the element's instance is of (0: the element has none).
        /// </summary>
        public static int BuildingComponentTypeId(this IElement element)
        {
            var model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            var instance = model == null ? null : model.ModelComponentManager.GetModelInstance(element);
            return instance == null ? 0 : (int)instance.ComponentType;
        }
    }

    public static class RevitElementHelper
    {
        /// <summary>
        /// The element's map define ("define code:text(code)"): its Map_Define parameter, or null.
        /// </summary>
        public static string GetMap_Define(IElement element)
        {
            var parameter = element.LookupParameter("Map_Define");
            return parameter == null ? null : parameter.AsString();
        }
    }

    public static class DefineManager
    {
        /// <summary>
        /// The active model's define of the component type of this number; null when it has none.
        /// </summary>
        public static ComponentDefine GetDocumentDefine(int typeNumber)
        {
            var model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            return model == null ? null : model.ModelComponentManager.GetAllComponentDefines().FirstOrDefault(d => (int)d.TypeId == typeNumber);
        }
    }
}
