using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ExternalWallManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DataEntity
{
    /// <summary>
    /// A project's model as a document: its Revit document, its components and the watcher of its
    /// storeys (component layers).
    /// </summary>
    public class ModelDocument
    {
        private static readonly ConditionalWeakTable<IRevitModel, ModelRevitProjectDocument> documents = new ConditionalWeakTable<IRevitModel, ModelRevitProjectDocument>();

        protected ModelDocument(IRevitModel model)
        {
            Model = model;
            ComponentLayerWatcher = new ComponentLayerWatcher(model.ProjLayerMgr);
        }

        /// <summary>
        /// The model document of a project's model (one per model).
        /// </summary>
        public static ModelRevitProjectDocument Of(IRevitModel model)
        {
            return model == null ? null : documents.GetValue(model, m => new ModelRevitProjectDocument(m));
        }

        /// <summary>
        /// The model document of a Revit document (a model document, or the wrapper of one whose
        /// project is open); null when none is open for it.
        /// </summary>
        public static ModelDocument Of(object document)
        {
            var modelDocument = document as ModelDocument;
            if (modelDocument != null) return modelDocument;
            var revitDocument = document as IDocument;
            var manager = BriraLin.Framework.MefContainer.Container == null ? null
                : BriraLin.Framework.MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            return revitDocument == null || manager == null ? null : Of(manager.GetRevitModel(revitDocument));
        }

        public IRevitModel Model { get; private set; }

        public IDocument DbDocument
        {
            get { return Model.ModelDoc; }
        }

        public IModelComponentManager ComponentManager
        {
            get { return Model.ModelComponentManager; }
        }

        public ComponentLayerWatcher ComponentLayerWatcher { get; private set; }

        /// <summary>
        /// The document's elements of a kind.
        /// </summary>
        public IList<T> GetElements<T>()
        {
            return DbDocument == null ? new List<T>() : DbDocument.GetAllElements().OfType<T>().ToList();
        }
    }

    /// <summary>
    /// The model document of a project, with the storeys' exterior walls it keeps.
    /// </summary>
    public class ModelRevitProjectDocument : ModelDocument
    {
        internal ModelRevitProjectDocument(IRevitModel model)
            : base(model)
        {
        }

        public IExternalWallsWithLayersManager FindExternalWallsWithLayersManager
        {
            get { return Model.ExternalWallsWithLayersManager; }
        }
    }

    /// <summary>
    /// A Revit document of a project.
    /// </summary>
    public class RevitProjectDocument
    {
        public RevitProjectDocument(Autodesk.Revit.DB.Document document)
        {
            Document = document;
        }

        public Autodesk.Revit.DB.Document Document { get; private set; }
    }

    /// <summary>
    /// A storey as a layer of the components.
    /// </summary>
    public class ComponentLayer
    {
        public ComponentLayer(Layer layer)
        {
            Layer = layer;
        }

        public Layer Layer { get; private set; }
    }

    /// <summary>
    /// The data entities a change committed.
    /// </summary>
    public class DataEntityCollectionEventArgs<T> : EventArgs
    {
        public DataEntityCollectionEventArgs(IList<T> entities)
        {
            Entities = entities;
        }

        public IList<T> Entities { get; private set; }
    }

    /// <summary>
    /// Tells when the project's storeys (the component layers) were changed and kept.
    /// </summary>
    public class ComponentLayerWatcher
    {
        public ComponentLayerWatcher(IProjLayerManager layers)
        {
            if (layers != null)
            {
                layers.LayerModified += (sender, e) =>
                {
                    var handler = ChangesCommited;
                    if (handler != null)
                    {
                        handler(this, new DataEntityCollectionEventArgs<ComponentLayer>((e.ModifiedLayers ?? new List<Layer>()).Select(l => new ComponentLayer(l)).ToList()));
                    }
                };
            }
        }

        public event EventHandler<DataEntityCollectionEventArgs<ComponentLayer>> ChangesCommited;
    }
}
