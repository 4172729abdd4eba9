using System;
using System.Collections.Generic;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// The pipeline a component runs with, by the element that drives it.
    /// </summary>
    public struct RelatedPipeline
    {
        public RelatedPipeline(IElementId booster)
            : this()
        {
            Booster = booster;
        }

        public IElementId Booster { get; private set; }
    }

    /// <summary>
    /// What the mould creator reads of a component: the define it was made from, its materials and
    /// specs, its orientation in the model, the pipeline it runs with.
    /// </summary>
    public partial class ModelInstance
    {
        private IDictionary<string, string> m_materialAndSpecDic;

        /// <summary>
        /// The define the component was made from.
        /// </summary>
        public ModelDefine DefineFrom
        {
            get { return ComponentDef as ModelDefine; }
        }

        /// <summary>
        /// The component's materials and specs by their names (材质, 规格 ...).
        /// </summary>
        public IDictionary<string, string> MaterialAndSpecDic
        {
            get { return m_materialAndSpecDic ?? (m_materialAndSpecDic = new Dictionary<string, string>()); }
        }

        /// <summary>
        /// The directions of the component's family instance in the active project's document (the
        /// model's X and Y axes for one that is none): its hand and its facing.
        /// </summary>
        public XYZ HandOrientation
        {
            get
            {
                // The hand runs across the facing in plan: the facing turned a quarter clockwise.
                XYZ facing = FacingOrientation;
                return new XYZ(facing.Y, -facing.X, 0);
            }
        }

        public XYZ FacingOrientation
        {
            get
            {
                var instance = FamilyInstanceOf(this);
                return instance == null ? new XYZ(0, 1, 0) : instance.FacingOrientation;
            }
        }

        /// <summary>
        /// The pipeline the component runs with; this product's components run with none.
        /// </summary>
        public RelatedPipeline? RelatedPipelineID
        {
            get { return null; }
        }

        private static IFamilyInstance FamilyInstanceOf(ModelInstance instance)
        {
            var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            var model = manager == null ? null : manager.ActiveRevitModel;
            return model == null ? null : model.ModelComponentManager.GetRevitElement(instance) as IFamilyInstance;
        }
    }
}
