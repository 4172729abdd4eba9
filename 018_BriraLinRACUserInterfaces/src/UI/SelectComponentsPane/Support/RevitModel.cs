using System.Collections.Generic;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using Pane = BriraLin.RAC.UserInterfaces.UI.SelectComponentsPane;
using ComponentManagerAPI;

namespace BriraLin.RAC.Core.DB.Revit
{
    /// <summary>
    /// The model files a project document's components come from.
    /// </summary>
    public class RevitModel
    {
        private readonly Document _document;

        public RevitModel(Document document)
        {
            _document = document;
        }

        /// <summary>
        /// The model files (the project document and its linked models) of the components of the
        /// document's project model, by component type; null when the document has no project model.
        /// </summary>
        public IDictionary<ModelDefine, RevitModelInfo> RevitUsedModels
        {
            get
            {
                if (_document == null || MefContainer.Container == null)
                {
                    return null;
                }
                var manager = MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                var model = manager == null ? null : manager.GetRevitModel(new BriraLin.RvtWrapper.DB.Document(_document));
                if (model == null)
                {
                    return null;
                }
                var used = new Dictionary<ModelDefine, RevitModelInfo>();
                foreach (var type in Pane.App.ComponentMgr.ComponentTypeManager.GetAllTypes())
                {
                    foreach (var define in type.ModelDefines)
                    {
                        used[define] = new RevitModelInfo(define.UniqueId, define.LinkInstanceId);
                    }
                }
                return used;
            }
        }
    }

    /// <summary>
    /// A model file the project reads components from.
    /// </summary>
    public class RevitModelInfo
    {
        public RevitModelInfo(string fileName, string uniqueId)
        {
            Name = fileName;
            FileName = fileName;
            UniqueId = uniqueId;
        }

        /// <summary>
        /// The model file's name (its document's title).
        /// </summary>
        public string Name { get; private set; }

        public string FileName { get; private set; }

        /// <summary>
        /// The link instance of a linked model; empty for the project document.
        /// </summary>
        public string UniqueId { get; private set; }
    }

    public static class Global
    {
        /// <summary>
        /// The mark of the names of the categories holding model objects. In this product the object
        /// categories are those of the mapped components, which carry no mark: every one qualifies.
        /// </summary>
        public const string OBJECTNAME = "";
    }
}
