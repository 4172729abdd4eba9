using System.Collections.Generic;
using System.Linq;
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

        private static IEnumerable<IElement> GetInstanceElements(IDocument doc)
        {
            return doc == null ? Enumerable.Empty<IElement>() : doc.GetAllElements().Where(element => !(element is IElementType));
        }
    }
}
