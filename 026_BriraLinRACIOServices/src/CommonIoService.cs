/*
 * Exposes, through MEF, a shared service that fills a ModelMappingData from the imported Revit
 * model manager and links method-template items to their judge conditions. LoadModelMappingData
 * reads each mapping setting from RevitModelMgr, copies the mapping plan items, and recomputes
 * family name lists for family name classes that have a formatter. The default plan item is kept
 * in one field that GetDefaultPlanItem returns and LoadDefaultPlanItem resets. RevitModelMgr is
 * used without a null check, so MEF composition must set it before any load runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using BriraLin.Framework.Database;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Event;
using BriraLin.RAC.Core.DB.MethodOfWork.Item.Qd;
using BriraLin.RAC.Core.DB.MethodOfWork.Item.De;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodItem.De;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodItem.Qd;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodJudgeCondition;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.Core.DB.ModelMapping;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using BriraLin.RAC.Core.DB.ModelMapping.FilterRuleSet;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.FamilyName;
using BriraLin.RAC.Core.DB.ModelMapping.QuantityMapping;
using BriraLin.RAC.Core.DB.ModelMapping.QuantityMapping.QuantityItem;
using Category = BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping.Category;
using ParameterClass = BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping.ParameterClass;

using BriraLin.RAC.Common.Extension;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Tasks.BriraLinClient;

namespace BriraLin.RAC.IOServices
{
    /// <summary>
    /// Shared creation gives one instance per container, so every importer sees the same cached
    /// default plan item.
    /// </summary>
    [Export(typeof(ICommonIoService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class CommonIoService : ICommonIoService
    {
        /// <summary>
        /// Within this class the only assignment is to null, in LoadDefaultPlanItem, so
        /// GetDefaultPlanItem returns whatever the field held before that reset.
        /// </summary>
        private MappingPlanItem _defaultPlanItem;
        private IRevitModelManager _revitModelMgr;
        /// <summary>
        /// MEF sets this private property on composition; LoadModelMappingData reads it throughout
        /// and assumes it is non-null.
        /// </summary>
        [Import]
        private IRevitModelManager RevitModelMgr
        {
            get
            {
                return _revitModelMgr;
            }
            set
            {
                _revitModelMgr = value;
            }
        }

        public void LoadQdMethodTemplate(IDbOperator dbOperator, Action<QdMethodTemplate> action)
        {
        }

        public void LoadQdMethodQdItem(IDbOperator dbOperator, Action<QdMethodQdItem> action)
        {
        }
      
        public void LoadQdMethodDeItem(IDbOperator dbOperator, Action<QdMethodDeItem> action)
        {
            if (dbOperator == null || action == null)
            {
                return;
            }
        }
        
        public void LoadQdMethodFeature(IDbOperator dbOperator, Action<QdMethodFeature> action)
        {
        }
       
        public void LoadDeMethodTemplate(IDbOperator dbOperator, Action<DeMethodTemplate> action)
        {
        }

        public void LoadDeMethodDeItem(IDbOperator dbOperator, Action<DeMethodDeItem> action)
        {
        }
       
        /// <summary>
        /// Run this after the judge condition manager holds its conditions, because each lookup
        /// result is stored directly on the item. The manager must be non-null. For example, an
        /// item with JudgeConditionId 7 gets GetJudgeCondition(7).
        /// </summary>
        public void UpdateJudgeCondition(IMethodTemplateManager manager)
        {
            foreach (var template in manager.TemplateList)
            {
                foreach (var qdFeature in template.QdMethodFeatureCollection)
                {
                    // Only features that are QdMethodFeature have the item collections read below;
                    // features of any other type are skipped.
                    if (!(qdFeature is QdMethodFeature)) continue;

                    foreach (var qdItem in ((QdMethodFeature)qdFeature).QdMethodQdItemCollection)
                    {
                        qdItem.JudgeCondition = manager.JudgeConditionMgr.GetJudgeCondition(qdItem.JudgeConditionId);
                    }
                    foreach (var deItem in ((QdMethodFeature)qdFeature).QdMethodDeItemCollection)
                    {
                        deItem.JudgeCondition = manager.JudgeConditionMgr.GetJudgeCondition(deItem.JudgeConditionId);
                    }
                }
            }
        }

        public void SaveModelMappingData(IDbOperator dbOperator, ModelMappingData mmd)
        {
            if (dbOperator == null || mmd == null)
            {
                return;
            }
        }

        public void SaveMappingPlanItem(IDbOperator dbOperator, MappingPlanItem mpi)
        {
        }

        public void SaveComponentMappingRule(IDbOperator dbOperator, ComponentMappingRule cmr)
        {
            if (dbOperator == null || cmr == null)
            {
                return;
            }
        }

        private void SaveMaterialMappingRules(IDbOperator dbOperator, MaterialMappingRules mmr)
        {
        }

        public void SaveComponentMappingResult(IDbOperator dbOperator, ComponentMappingResult cmr)
        {
        }

        /// <summary>
        /// A null operator or target returns early and leaves the target unchanged. The operator is
        /// not used after that check; every value comes from RevitModelMgr.
        /// </summary>
        public void LoadModelMappingData(IDbOperator dbOperator, ModelMappingData mmd)
        {
            if (dbOperator == null || mmd == null)
            {
                return;
            }

            // Family name classes are keyed by Id here, before the class list is copied below, so
            // the refresh loop finds each class by Id. Two classes with the same Id make Add throw
            // ArgumentException.
            Dictionary<int, FamilyNameClass> fncDict = new Dictionary<int, FamilyNameClass>();
            if (RevitModelMgr.FamilyNameMgr != null && RevitModelMgr.FamilyNameMgr.ClassCollection != null)
            {
                RevitModelMgr.FamilyNameMgr.ClassCollection.ForEach(p => { fncDict.Add(p.Id, p); });
            }

            mmd.ModelGuid = RevitModelMgr.ModelMappingGUID;

            mmd.CommonFilterRuleSet = RevitModelMgr.CommonFilterRuleSet;

            // Clearing first means a repeated load replaces the plan items instead of adding them
            // a second time.
            mmd.MappingPlanItemCollection.Clear();
            if (RevitModelMgr.MappingPlanMgr != null && RevitModelMgr.MappingPlanMgr.ItemCollection != null)
            {
                RevitModelMgr.MappingPlanMgr.ItemCollection.ForEach(p =>
                {
                    mmd.MappingPlanItemCollection.Add(p);
                });
            }

            mmd.ComponentMappingRule = RevitModelMgr.ComponentMappingRule;

            mmd.ComponentMappingManager = RevitModelMgr.ComponentMappingMgr;

            mmd.QuantityMappingRule = RevitModelMgr.QuantityMappingRule;

            mmd.MaterialMappingRule = RevitModelMgr.MaterialMappingRule;

            // A default plan item the caller already set is kept; only a null one is filled from
            // the cached field.
            if (mmd.DefaultPlanItem == null)
            {
                mmd.DefaultPlanItem = GetDefaultPlanItem();
            }

            mmd.ImportFilterRuleSet = RevitModelMgr.ImportFilterRuleSet;

            mmd.FamilyNameRule = RevitModelMgr.FamilyNameRule;

            mmd.MappingPlanMgr = RevitModelMgr.MappingPlanMgr;

            // FamilyNameRule was taken from the manager just above and must be non-null here
            // whenever the family name manager has classes.
            if (RevitModelMgr.FamilyNameMgr != null && RevitModelMgr.FamilyNameMgr.ClassCollection != null)
            {
                // The rule gets its own list, so later adds or removes on the manager's collection
                // do not change it, although both lists hold the same class entries.
                mmd.FamilyNameRule.FamilyNameClasses = new List<FamilyNameClass>(RevitModelMgr.FamilyNameMgr.ClassCollection);

                RevitModelMgr.FamilyNameMgr.ClassCollection.ForEach(p =>
                {
                    FamilyNameClass fnc = fncDict[p.Id];
                    // Only classes with a non-blank Formatter get FamilyNames rebuilt from the
                    // formatter. The others keep the list they already had.
                    if (fnc != null && !string.IsNullOrWhiteSpace(fnc.Formatter))
                    {
                        fnc.FamilyNames = RevitModelMgr.FamilyNameMgr.GetFamilyNameListByFormatter(fnc.Formatter);
                    }
                });
            }

            mmd.FamilyNameSeparatorCollection = RevitModelMgr.FamilyNameSeparatorCollection;

            mmd.SpatialElementSource = RevitModelMgr.SpatialElementSource;

            mmd.AssistantSrc = RevitModelMgr.AssistantSrc;
        }

        public void LoadMappingPlanItem(IDbOperator dbOperator, MappingPlanItem mpi)
        {
            if (dbOperator == null || mpi == null)
            {
                return;
            }
        }

        /// <summary>
        /// Returns the cached field and never reads the database.
        /// </summary>
        public MappingPlanItem GetDefaultPlanItem()
        {
            return _defaultPlanItem;
        }

        /// <summary>
        /// Clears the cache, so GetDefaultPlanItem returns null until the field is set again. The
        /// method itself always returns null.
        /// </summary>
        public MappingPlanItem LoadDefaultPlanItem()
        {
            _defaultPlanItem = null;

            MappingPlanItem result = null;

            return result;
        }

        public void LoadDefaultMappingData(ModelMappingData d)
        {
            if (d == null)
            {
                return;
            }
        }

        public void LoadComponentMappingRule(IDbOperator dbOperator, ComponentMappingRule cmr)
        {
            if (dbOperator == null || cmr == null)
            {
                return;
            }
        }

        private void LoadMaterialMappingRules(IDbOperator dbOperator, MaterialMappingRules mmr)
        {
        }

        public void LoadComponentMappingResult(IDbOperator dbOperator, ComponentMappingResult cmr)
        {
        }
    }
}
