using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Revit;
using BriraLin.RAC.UserInterfaces.UI.SelectComponentsPane.ViewModelDatas;
using ComponentManagerAPI;

namespace BriraLin.RAC.UserInterfaces.UI.SelectComponentsPane
{
    /// <summary>
    /// The project model as the component selection pane reads it.
    /// </summary>
    public static class SelectComponentsExtensions
    {
        /// <summary>
        /// The open documents of the project models and of their linked models.
        /// </summary>
        public static IList<Document> GetLoadedRevitModelDocuments(this IRevitModelManager manager)
        {
            var documents = new List<Document>();
            foreach (var model in manager.RevitModels.Where(m => m != null))
            {
                documents.Add(RevitDocument(model.ModelDoc));
                if (model.LinkRevitModels != null)
                {
                    documents.AddRange(model.LinkRevitModels.Where(l => !l.IsDeleted).Select(l => RevitDocument(l.ModelDoc)));
                }
            }
            return documents.Where(d => d != null && d.IsValidObject).Distinct().ToList();
        }

        /// <summary>
        /// The model files of the active project model: its document and its linked models.
        /// </summary>
        public static IList<RevitModelInfo> GetRevitModelInfos(this IRevitModelManager manager)
        {
            var infos = new List<RevitModelInfo>();
            var model = manager.ActiveRevitModel;
            if (model == null || model.ModelDoc == null)
            {
                return infos;
            }
            infos.Add(new RevitModelInfo(model.ModelDoc.Title, string.Empty));
            if (model.LinkRevitModels != null)
            {
                infos.AddRange(model.LinkRevitModels.Where(l => !l.IsDeleted && l.ModelDoc != null)
                    .Select(l => new RevitModelInfo(l.ModelDoc.Title, l.RevitLinkInstanceId)));
            }
            return infos;
        }

        public static Document GetActiveRevitModelDocument(this IRevitModelManager manager)
        {
            return RevitDocument(manager.Document);
        }

        /// <summary>
        /// Component classes do not follow the model mapping in this product: there is nothing to watch.
        /// </summary>
        public static void RegistComponentMappingChangeWatcher(this IComponentGroupManager manager)
        {
        }

        /// <summary>
        /// The component classes are read with the software data at the start: there is nothing to reload.
        /// </summary>
        public static void LoadFile(this IComponentGroupManager manager)
        {
        }

        /// <summary>
        /// Drops from the tree the model file nodes of files the project no longer reads components from.
        /// </summary>
        public static void UpdateComponentTreeData(this IComponentGroupManager manager, ObservableCollection<ComponentViewModelData> datas, IDictionary<ModelDefine, RevitModelInfo> citedData)
        {
            var files = citedData == null ? new HashSet<string>() : new HashSet<string>(citedData.Values.Select(v => v.UniqueId));
            foreach (var typeNode in datas)
            {
                foreach (var fileNode in typeNode.SubNodes.OfType<ComponentViewModelData>().Where(n => !files.Contains(n.UniqueId)).ToList())
                {
                    typeNode.SubNodes.Remove(fileNode);
                }
            }
        }

        private static Document RevitDocument(BriraLin.RvtWrapper.Core.DB.IDocument document)
        {
            var wrapper = document as BriraLin.RvtWrapper.DB.Document;
            return wrapper == null ? null : wrapper.RvtDocument;
        }
    }
}
