using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Core.RevitModel
{
    public static class RevitModelManagerExtensions
    {
        public static IRevitModel GetActiveRevitModel(this IRevitModelManager manager)
        {
            return manager.ActiveRevitModel;
        }

        /// <summary>
        /// A transaction of the current document, started; the caller commits it.
        /// </summary>
        public static ITransaction NewTransaction(this IRevitModelManager manager)
        {
            var transaction = BriraLin.Framework.MefContainer.Container.GetExportedValue<BriraLin.RvtWrapper.Core.Creation.ICreationApplication>()
                .NewTransaction(manager.Document, "RacSession");
            transaction.Start();
            return transaction;
        }

        /// <summary>
        /// The document of the active model, or null when no model is active.
        /// </summary>
        public static IDocument GetDocument(this IRevitModelManager manager)
        {
            return manager.ActiveRevitModel == null ? null : manager.ActiveRevitModel.ModelDoc;
        }

        /// <summary>
        /// The elements of the current document, element types left out; empty when no document is open.
        /// </summary>
        public static IList<IElement> GetCurrentDocElements(this IRevitModelManager manager)
        {
            return GetInstanceElements(manager.Document).ToList();
        }

        /// <summary>
        /// The levels of the current document.
        /// </summary>
        public static IList<IElement> GetCurrentDocLevels(this IRevitModelManager manager)
        {
            return GetInstanceElements(manager.Document).Where(element => element is ILevel).ToList();
        }

        /// <summary>
        /// The element types of the current document by category name; with fitCriteria only the types whose
        /// category has a name.
        /// </summary>
        public static IDictionary<string, IList<IElement>> GetElementTypes(this IRevitModelManager manager, bool fitCriteria)
        {
            var doc = manager.Document;
            var types = doc == null ? new List<IElement>() : doc.GetAllElements().Where(element => element is IElementType);
            if (fitCriteria)
            {
                types = types.Where(element => element.Category != null && !string.IsNullOrEmpty(element.Category.Name));
            }
            return types.GroupBy(element => element.Category == null ? string.Empty : element.Category.Name ?? string.Empty)
                .ToDictionary(group => group.Key, group => (IList<IElement>)group.ToList());
        }

        /// <summary>
        /// The elements (not types) of the documents of every model the manager holds.
        /// </summary>
        public static IList<IElement> GetAllElements(this IRevitModelManager manager)
        {
            return manager.RevitModels.Where(model => model != null).SelectMany(model => GetInstanceElements(model.ModelDoc)).ToList();
        }

        /// <summary>
        /// Writes edited project information (attribute name to new text) into the active model's
        /// project information values; nothing is written when no model is active.
        /// </summary>
        public static void EditProjectInfo(this IRevitModelManager manager, IDictionary<string, string> modifiedItems)
        {
            var model = manager.ActiveRevitModel;
            if (model == null || model.ProjInfoMgr == null)
                return;
            foreach (var item in modifiedItems)
            {
                model.ProjInfoMgr.ModifyProjectInfoText(item.Key, item.Value);
            }
        }

        /// <summary>
        /// How the elements of a component define are taken in as its components. A component here stands
        /// for one element (role 0), taken in as the component; export (the other way) maps the same.
        /// </summary>
        public static IList<ComponentImportExportMapping> GetComponentImportExportMapping(this IRevitModelManager manager, ComponentDefine componentDefine, bool export)
        {
            return new List<ComponentImportExportMapping>
            {
                new ComponentImportExportMapping { ParameterRoleId = 0, ComponentImport = true, BaseAuditFunctionHandle = new BaseAuditFunction() }
            };
        }

        /// <summary>
        /// The element of the component in the role: role 0 is the element placing the component along its
        /// location line, none for a component placed at a point or by a sketch.
        /// </summary>
        public static IElement GetElement(this IRevitModelManager manager, ModelInstance instance, int parameterRoleId)
        {
            var element = instance.Instance;
            return parameterRoleId == 0 && element != null && element.Location is ILocationCurve ? element : null;
        }

        /// <summary>
        /// The elements of the document with the Revit id (none when it has no such element).
        /// </summary>
        public static IList<IElement> GetElementByRevitId(this IRevitModelManager manager, IDocument document, int revitElementId)
        {
            var element = document == null ? null : document.GetAllElements().FirstOrDefault(e => e.Id.IntegerValue == revitElementId);
            return element == null ? new List<IElement>() : new List<IElement> { element };
        }

        /// <summary>
        /// The component instances of a project model.
        /// </summary>
        public static IList<ModelInstance> GetModelInstances(this IRevitModelManager manager, IRevitModel model)
        {
            return model == null || model.ModelComponentManager == null ? new List<ModelInstance>() : model.ModelComponentManager.GetAllComponentInstances();
        }

        /// <summary>
        /// The parameter that sets an element's height above its level: a wall's base offset, the level
        /// offset of other elements.
        /// </summary>
        public static IParameter GetLocationParameter(this IRevitModelManager manager, IElement element)
        {
            return element.get_Parameter(element is IWall ? BuiltInParameter.WALL_BASE_OFFSET : BuiltInParameter.LEVEL_OFFSET_PARAM);
        }

        /// <summary>
        /// The components of the component's project model whose solids meet its solid (itself among them).
        /// </summary>
        public static IList<ModelInstance> GetIntersectComponent(this IRevitModelManager manager, ModelInstance instance)
        {
            var model = (instance.Document == null ? null : manager.GetRevitModel(instance.Document)) ?? manager.ActiveRevitModel;
            var components = model == null || model.IntersectComponentManager == null ? null : model.IntersectComponentManager.GetIntersectComponents(instance);
            return components ?? new List<ModelInstance>();
        }

        private static IEnumerable<IElement> GetInstanceElements(IDocument doc)
        {
            return doc == null ? Enumerable.Empty<IElement>() : doc.GetAllElements().Where(element => !(element is IElementType));
        }
    }
}
