using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.MethodOfWork;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.MethodProvider;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.ItemDetail;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces
{
    /// <summary>
    /// What the method save window and the bill feature rows ask of a handler: the method saved as a template of
    /// the project (offered the rule database's templates), and the feature rows kept per bill item id.
    /// </summary>
    public abstract partial class MethodHandlerBase
    {
        private readonly Dictionary<int, IDictionary<string, MethodDataQdFeature>> qdFeatureDictionary = new Dictionary<int, IDictionary<string, MethodDataQdFeature>>();
        private readonly Dictionary<int, IList<ItemFeature>> qdFeatures = new Dictionary<int, IList<ItemFeature>>();
        private ItemDetailViewModel itemDetailViewModel;

        public virtual SaveType SaveType
        {
            get { return SaveType.SaveAsNew; }
        }

        /// <summary>
        /// The rule database in use's templates of this handler's component; null when no rule database is open.
        /// </summary>
        public IMethodTemplateProvider StandernTemplateProvider
        {
            get
            {
                var data = Singleton<ICalDbDataManager>.Instance.GetActiveDbData(ModeMap.WORKING);
                return data == null || data.MethodTemplateManager == null ? null : NewProvider(data.MethodTemplateManager);
            }
        }

        /// <summary>
        /// The current project's templates of this handler's component; null when there is no project.
        /// </summary>
        public IMethodTemplateProvider StandernMethodTemplateProvider
        {
            get
            {
                var model = Singleton<IRevitModelManager>.Instance.CurrentModel;
                return model == null || model.MethodTemplateManager == null ? null : NewProvider(model.MethodTemplateManager);
            }
        }

        private IMethodTemplateProvider NewProvider(IMethodTemplateManager templates)
        {
            var provider = new QdMethodTemplateProvider();
            var componentClass = Singleton<IComponentGroupManager>.Instance.GetComponent(ComponentType);
            provider.Initialize(ComponentType, componentClass == null ? null : componentClass.Name, templates);
            return provider;
        }

        public ItemDetailViewModel ItemDetailViewModel
        {
            get { return itemDetailViewModel ?? (itemDetailViewModel = new ItemDetailViewModel()); }
        }

        /// <summary>
        /// The method the caller picked (set by it before the save window opens).
        /// </summary>
        public MethodInfo SelectedMethodInfo { get; set; }

        /// <summary>
        /// The method kept as a new bill method template of the project, with the bill items of the template it is
        /// made from.
        /// </summary>
        public bool SaveAsNewMethod(MethodInfo method)
        {
            var model = Singleton<IRevitModelManager>.Instance.CurrentModel;
            if (method == null || model == null || model.MethodTemplateManager == null)
                return false;
            var templates = model.MethodTemplateManager;
            var from = method.Template;
            templates.AddQdMethodTemplate(new QdMethodTemplate
            {
                Id = templates.GetAllQdMethodTemplates().Select(t => t.Id).DefaultIfEmpty(0).Max() + 1,
                Name = method.MethodName,
                ComponentName = method.ComponentName,
                Description = method.Description,
                CreatedDate = method.CreateTime,
                Ids = from == null || from.Ids == null ? new List<int>() : new List<int>(from.Ids),
                IsParam = from != null && from.IsParam,
                JudgeCondition = from == null ? null : from.JudgeCondition,
            });
            return true;
        }

        public IDictionary<int, IDictionary<string, MethodDataQdFeature>> QdFeatureDictionary
        {
            get { return qdFeatureDictionary; }
        }

        public IDictionary<int, IList<ItemFeature>> QdFeatures
        {
            get { return qdFeatures; }
        }

        public void ItemLengthIncrease(MethodDataQdFeature feature, int itemId)
        {
            IDictionary<string, MethodDataQdFeature> rows;
            if (!qdFeatureDictionary.TryGetValue(itemId, out rows))
                qdFeatureDictionary[itemId] = rows = new Dictionary<string, MethodDataQdFeature>();
            rows[feature.FeatureId.ToString()] = feature;
        }

        /// <summary>
        /// The row's feature kept under its bill item and the row registered there.
        /// </summary>
        public void IncreaseQdFeature(MethodDataQdFeature feature)
        {
            IList<ItemFeature> features;
            if (!qdFeatures.TryGetValue(feature.Id, out features))
                qdFeatures[feature.Id] = features = new List<ItemFeature>();
            features.Add(new ItemFeature { ItemId = feature.Id, FeatureId = feature.FeatureId, Feature = feature.Feature, MergeCondition = feature.MergeCondition, IsOut = feature.IsOutput });
            ItemLengthIncrease(feature, feature.Id);
        }

        public void DecreaseQdFeature(MethodDataQdFeature feature)
        {
            IDictionary<string, MethodDataQdFeature> rows;
            if (qdFeatureDictionary.TryGetValue(feature.Id, out rows))
                rows.Remove(feature.FeatureId.ToString());
            IList<ItemFeature> features;
            if (qdFeatures.TryGetValue(feature.Id, out features))
            {
                var kept = features.FirstOrDefault(f => f.FeatureId == feature.FeatureId && f.MergeCondition == feature.MergeCondition);
                if (kept != null)
                    features.Remove(kept);
            }
        }

        /// <summary>
        /// True when the feature's bill item keeps this feature with a value to pick from.
        /// </summary>
        public bool CanSelectQdFeatureValue(MethodDataQdFeature feature)
        {
            IList<ItemFeature> features;
            return qdFeatures.TryGetValue(feature.Id, out features) && features.Any(f => f.FeatureId == feature.FeatureId && f.FeatureVariable != null);
        }
    }
}
