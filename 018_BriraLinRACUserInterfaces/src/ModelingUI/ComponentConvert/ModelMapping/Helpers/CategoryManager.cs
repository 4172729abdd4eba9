using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.Common.Utils;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Models;

namespace BriraLin.RAC.V3.UserInterfaces.ModelingUI.Common.Helpers
{
    /// <summary>
    /// The categories the category dialog offers: this product's construct types (构造类型) of each
    /// component class, in the order of the classes' groups.
    /// </summary>
    public static class CategoryManager
    {
        /// <summary>
        /// The construct types of the component classes; the other product's city mode lists the
        /// same categories.
        /// </summary>
        public static IList<CategoryItem> GetCategoryItems(bool isCityMode)
        {
            var groups = MefContainer.Container.GetExportedValue<IComponentGroupManager>();
            return groups.ComponentClasses.OrderBy(g => g.Key).SelectMany(g => g.Value)
                .SelectMany(c => groups.GetConstructTypes(c.TypeId) ?? new List<Core.DB.Component.ConstructType>(),
                    (c, t) => new CategoryItem { ItemName = c.Name + "-" + t.Name, Code = t.Code, ComponentId = c.TypeId, ConstructTypeID = t.TypeId })
                .ToList();
        }

        /// <summary>
        /// The group of the component of the first element selected in the active document (its
        /// name), or null.
        /// </summary>
        public static string GetCurrentElementGroupID()
        {
            var models = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            var model = models.ActiveRevitModel;
            var document = model == null ? null : model.ModelDoc as BriraLin.RvtWrapper.DB.Document;
            if (document == null)
            {
                return null;
            }
            var selection = new UIDocument(document.RvtDocument).Selection.GetElementIds();
            var instance = selection.Select(document.RvtDocument.GetElement).Select(RvtWrapperUtils.WapperElement)
                .Where(e => e != null).Select(model.ModelComponentManager.GetModelInstance).FirstOrDefault(i => i != null);
            if (instance == null)
            {
                return null;
            }
            var componentClass = MefContainer.Container.GetExportedValue<IComponentGroupManager>().GetComponent(instance.ComponentType);
            return componentClass == null ? null : componentClass.GroupId.ToString();
        }
    }
}
