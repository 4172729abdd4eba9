using System;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// The instance among the others of its model (its domain): its define, its type, its place
    /// among its parent's children, and its parameters.
    /// </summary>
    public partial class ModelInstance
    {
        /// <summary>
        /// The component manager of the current model, which holds this instance and its parents;
        /// null without a model.
        /// </summary>
        public IModelComponentManager GetDomain()
        {
            var container = MefContainer.Container;
            var manager = container == null ? null : container.GetExportedValueOrDefault<IRevitModelManager>();
            var model = manager == null ? null : manager.CurrentModel;
            return model == null ? null : model.ModelComponentManager;
        }

        /// <summary>
        /// The define the instance is made from.
        /// </summary>
        public ComponentDefine GetComponent()
        {
            return ComponentDef;
        }

        /// <summary>
        /// The defines the instance is made from: its define.
        /// </summary>
        public ComponentDefine[] GetComponentDefines()
        {
            return new[] { ComponentDef };
        }

        public ComponentType GetComponentType()
        {
            return ComponentType;
        }

        /// <summary>
        /// The place of the instance among its parent's children; 0 without a parent.
        /// </summary>
        public int IndexOf()
        {
            var domain = ParentId == Guid.Empty ? null : GetDomain();
            var parent = domain == null ? null : domain.GetComponentInstance(ParentId);
            if (parent == null || parent.ChildrenIds == null)
            {
                return 0;
            }
            return Math.Max(0, parent.ChildrenIds.ToList().IndexOf(Id));
        }

        /// <summary>
        /// The parameters of the instance.
        /// </summary>
        public ModelInstanceParameters Parameters
        {
            get { return new ModelInstanceParameters(this); }
        }
    }

    /// <summary>
    /// The parameters of an instance: the business data they are read from is the instance itself
    /// (its properties, results and geometry).
    /// </summary>
    public partial class ModelInstanceParameters
    {
        public ModelInstanceParameters(ModelInstance instance)
        {
            ParameterBusinessData = instance;
        }

        public ModelInstance ParameterBusinessData { get; private set; }
    }
}
