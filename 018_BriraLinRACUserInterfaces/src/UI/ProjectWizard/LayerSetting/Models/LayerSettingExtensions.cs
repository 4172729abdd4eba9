using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ModelEntity.Layer;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.Models
{
    /// <summary>
    /// The storey page's reads of the project: its storeys and the layer filters of their views
    /// (kept with the project's components), the document's categories by name, and the record of
    /// who owns the storeys.
    /// </summary>
    public static class LayerSettingExtensions
    {
        private static readonly ConditionalWeakTable<IModelComponentManager, List<LayerFilter>> filters = new ConditionalWeakTable<IModelComponentManager, List<LayerFilter>>();
        private static readonly ConditionalWeakTable<ILayerOwnerManager, Dictionary<ComponentType, KeyValuePair<LayerOwnerMode, string>>> ownerRecords = new ConditionalWeakTable<ILayerOwnerManager, Dictionary<ComponentType, KeyValuePair<LayerOwnerMode, string>>>();

        /// <summary>
        /// The project's components of a kind: its storeys (Layer) and the layer filters added to it.
        /// </summary>
        public static IEnumerable<T> GetComponents<T>(this IModelComponentManager manager)
        {
            var model = ModelOf(manager);
            IEnumerable<object> components = model == null ? new List<object>() : model.ProjLayerMgr.Layers.Cast<object>();
            return components.Concat(filters.GetOrCreateValue(manager)).OfType<T>().ToList();
        }

        /// <summary>
        /// Adds a layer filter to the project's components.
        /// </summary>
        public static void AddComponent(this IModelComponentManager manager, LayerFilter filter)
        {
            filters.GetOrCreateValue(manager).Add(filter);
        }

        public static LayerModel WrapNew(this Layer layer)
        {
            return new LayerModel(layer);
        }

        /// <summary>
        /// The document's category of a name, with the layer filters of the active project.
        /// </summary>
        public static DocumentCategory Category(this IDocument document, string name)
        {
            var model = ActiveModel();
            return new DocumentCategory(document.Categorie(name).FirstOrDefault(),
                model == null ? new List<LayerFilter>() : filters.GetOrCreateValue(model.ModelComponentManager));
        }

        /// <summary>
        /// The document's categories of a name (none or one).
        /// </summary>
        public static IList<ICategory> Categorie(this IDocument document, string name)
        {
            var category = document.Settings == null ? null : document.Settings.Categories[name];
            return category == null ? new List<ICategory>() : new List<ICategory> { category };
        }

        /// <summary>
        /// The elements of any of the categories.
        /// </summary>
        public static IEnumerable<IElement> OfCategories(this IEnumerable<IElement> elements, params ICategory[] categories)
        {
            var ids = new HashSet<int>(categories.Where(c => c != null).Select(c => c.Id.IntegerValue));
            return elements.Where(e => e.Category != null && ids.Contains(e.Category.Id.IntegerValue));
        }

        /// <summary>
        /// The owner record of the active project's storeys and components.
        /// </summary>
        public static ILayerOwnerManager CreateLayerOwnerManager(this IRevitModelManager manager)
        {
            return manager.ActiveRevitModel == null ? null : manager.ActiveRevitModel.LayerOwnerMgr;
        }

        /// <summary>
        /// Records who owns the components of a type and how (a claim by nobody, by the user, by
        /// others, by a file).
        /// </summary>
        public static void UpdateLayerOwnerRecordByMode(this ILayerOwnerManager manager, ComponentType type, LayerOwnerMode mode, string userId)
        {
            if (manager == null) return;
            ownerRecords.GetOrCreateValue(manager)[type] = new KeyValuePair<LayerOwnerMode, string>(mode, userId);
        }

        private static IRevitModel ActiveModel()
        {
            var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            return manager == null ? null : manager.ActiveRevitModel;
        }

        private static IRevitModel ModelOf(IModelComponentManager manager)
        {
            var revitModelManager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            if (revitModelManager == null) return null;
            return revitModelManager.RevitModels.FirstOrDefault(m => m != null && m.ModelComponentManager == manager);
        }
    }

    /// <summary>
    /// A category of a document with the layer filters its views show its elements through.
    /// </summary>
    public class DocumentCategory
    {
        public DocumentCategory(ICategory category, IEnumerable<LayerFilter> layerFilters)
        {
            Category = category;
            Filters = layerFilters.Select(f => new CategoryFilter(f)).ToList();
        }

        public ICategory Category { get; private set; }

        public IList<CategoryFilter> Filters { get; private set; }
    }

    /// <summary>
    /// A filter of a category: a layer filter.
    /// </summary>
    public class CategoryFilter
    {
        public CategoryFilter(LayerFilter layerFilter)
        {
            LayerFilter = layerFilter;
        }

        public LayerFilter LayerFilter { get; private set; }
    }
}
