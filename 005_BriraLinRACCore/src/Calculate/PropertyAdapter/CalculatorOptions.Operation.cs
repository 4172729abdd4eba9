using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>The calculation being run: the property calculated (null without one).</summary>
        public CalculationOperation OperationObject
        {
            get { return PropertyItem == null ? null : new CalculationOperation(PropertyItem.Key ?? PropertyItem.Name) { Component = CurrentInstance }; }
        }

        /// <summary>The data of the components of the current model.</summary>
        public RelativeDataSource ModelSource
        {
            get { return new RelativeDataSource(); }
        }
    }

    /// <summary>A calculation and the property (attribute) it gives.</summary>
    public partial class CalculationOperation
    {
        public CalculationOperation(string attribute)
        {
            ParameterSource = new OperationParameter { Attribute = attribute };
        }

        public OperationParameter ParameterSource { get; private set; }
    }

    public class OperationParameter
    {
        public string Attribute { get; set; }
    }

    /// <summary>The data of the model's components: their element parameters by name.</summary>
    public class RelativeDataSource
    {
        /// <summary>The data of the related component with the id (null when the model has none such).</summary>
        public RelativeData GetRelativeData(ModelInstance component, Guid relativeId)
        {
            var relative = CurrentModel.Instances.FirstOrDefault(c => c.Id == relativeId);
            if (relative == null)
            {
                return null;
            }
            var parameters = relative.Instance == null || relative.Instance.Parameters == null ? new List<IParameter>() : relative.Instance.Parameters.Where(p => p.Definition != null).ToList();
            return new RelativeData(parameters.Select(p => new RelativeDataDetail(p.Definition.Name, p.StorageType == StorageType.Double ? (object)p.AsDouble() : p.AsString())).ToList());
        }
    }

    public class RelativeData
    {
        public RelativeData(IList<RelativeDataDetail> details)
        {
            DataDetails = details;
        }

        public IList<RelativeDataDetail> DataDetails { get; private set; }
    }

    public class RelativeDataDetail
    {
        public RelativeDataDetail(string attribute, object value)
        {
            Attribute = attribute;
            Value = value;
        }

        public string Attribute { get; private set; }
        public object Value { get; private set; }
    }
}

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        /// <summary>The component the instance is related to: the one its element is hosted by (null when none).</summary>
        public ModelInstance Relative
        {
            get
            {
                var familyInstance = Instance as BriraLin.RvtWrapper.Core.DB.IFamilyInstance;
                var host = familyInstance == null ? null : familyInstance.Host;
                return host == null ? null : CurrentModel.Instances.FirstOrDefault(i => i.Instance != null && i.Instance.Id.IntegerValue == host.Id.IntegerValue);
            }
        }
    }
}

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        private DeductionOptionComponent _optionComponent;

        /// <summary>The property maps of the current model (null without a model).</summary>
        public BriraLin.RAC.Core.Core.Property.IPropertyManager PropertyManager
        {
            get { return CurrentModel.Model == null ? null : CurrentModel.Model.ComponentPropertyMgr; }
        }

        /// <summary>How the component's deduct components are gathered (over its own storey unless set).</summary>
        public DeductionOptionComponent OptionComponent
        {
            get { return _optionComponent ?? (_optionComponent = new DeductionOptionComponent()); }
            set { _optionComponent = value; }
        }
    }

    public class DeductionOptionComponent
    {
        public ModelInstanceType InstanceType { get; set; }
    }
}

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>The project being calculated (the current model; null without one).</summary>
        public BriraLin.RAC.Core.Core.RevitModel.IRevitModel RacProject
        {
            get { return CurrentModel.Model; }
        }

        /// <summary>The property being calculated, as the scope of the component it belongs to.</summary>
        public PropertyScopeSource PreProperty
        {
            get { return new PropertyScopeSource(this); }
        }
    }

    public class PropertyScopeSource
    {
        private readonly CalculatorOptions _options;

        public PropertyScopeSource(CalculatorOptions options)
        {
            _options = options;
        }

        /// <summary>The scope of the property in the project: the component type it is calculated for.</summary>
        public PropertyScope Scope(BriraLin.RAC.Core.Core.RevitModel.IRevitModel project)
        {
            return new PropertyScope(_options.PropertyItem != null ? _options.PropertyItem.TypeId
                : _options.CurrentInstance != null ? _options.CurrentInstance.ComponentType : DB.Component.Types.ComponentType.Null);
        }
    }

    public class PropertyScope
    {
        private readonly DB.Component.Types.ComponentType _type;

        public PropertyScope(DB.Component.Types.ComponentType type)
        {
            _type = type;
        }

        /// <summary>The system component of the scope's type.</summary>
        public BriraLin.RAC.Core.DB.Parameter.SysComponent Component(BriraLin.RAC.Core.Core.RevitModel.IRevitModel project)
        {
            return new BriraLin.RAC.Core.DB.Parameter.SysComponent(_type);
        }
    }
}

namespace BriraLin.RAC.Core.DB.Parameter
{
    /// <summary>A system component: the component type a property scope stands for.</summary>
    public class SysComponent
    {
        public SysComponent(DB.Component.Types.ComponentType type)
        {
            Type = type;
        }

        public DB.Component.Types.ComponentType Type { get; private set; }
    }
}

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>The project calculated and the store of its components.</summary>
        public ProjectEntity ProjectEntity
        {
            get { return new ProjectEntity(CurrentModel.Model); }
        }
    }

    public class ProjectEntity
    {
        public ProjectEntity(BriraLin.RAC.Core.Core.RevitModel.IRevitModel model)
        {
            ProjectID = model == null ? Guid.Empty : model.Id;
            DBClient = new ProjectComponents(model);
        }

        public Guid ProjectID { get; private set; }

        public ProjectComponents DBClient { get; private set; }
    }

    /// <summary>The components of a project.</summary>
    public class ProjectComponents
    {
        private readonly BriraLin.RAC.Core.Core.RevitModel.IRevitModel _model;

        public ProjectComponents(BriraLin.RAC.Core.Core.RevitModel.IRevitModel model)
        {
            _model = model;
        }

        /// <summary>The first component of the type in the project (null when it has none, or is not the one open).</summary>
        public ModelInstance GetModelInstance(DB.Component.Types.ComponentType type, Guid projectId)
        {
            if (_model == null || _model.Id != projectId)
            {
                return null;
            }
            return CurrentModel.Instances.FirstOrDefault(c => c.ComponentType == type);
        }
    }
}

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>The component being calculated (CurrentInstance).</summary>
        public ModelInstance CurrentModelInstance
        {
            get { return CurrentInstance; }
        }

        /// <summary>The component being calculated (CurrentInstance).</summary>
        public ModelInstance CurrentComponentInstance
        {
            get { return CurrentInstance; }
        }

        /// <summary>The document the calculated component's element is in (null without one).</summary>
        public IDocument RvtDocOperator
        {
            get { return CurrentInstance == null || CurrentInstance.Instance == null ? null : CurrentInstance.Instance.Document; }
        }

        /// <summary>The application the calculation runs in, as the calculated component sees it.</summary>
        public InputApplication AppOptions
        {
            get { return new InputApplication(CurrentInstance); }
        }
    }
}

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>The id of the project calculated (empty without one).</summary>
        public Guid ProjectID
        {
            get { return CurrentModel.Model == null ? Guid.Empty : CurrentModel.Model.Id; }
        }

        /// <summary>What the calculated component belongs to: its storey (its level's id; null without one).</summary>
        public string GetBelongItem()
        {
            return CurrentInstance == null ? null : CurrentInstance.LevelID;
        }
    }
}

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>The document of the component calculated (RvtDocOperator).</summary>
        public IDocument doc_pro
        {
            get { return RvtDocOperator; }
        }

        /// <summary>The component calculated (CurrentInstance).</summary>
        public ModelInstance JF
        {
            get { return CurrentInstance; }
        }
    }
}

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>The components standing with the calculated one: those meeting it.</summary>
        public StandingComponents StcResult
        {
            get { return new StandingComponents(CurrentModel.GetIntersectComponents(CurrentInstance)); }
        }
    }

    public class StandingComponents
    {
        public StandingComponents(IList<ModelInstance> instances)
        {
            ModelInstances = instances;
        }

        public IList<ModelInstance> ModelInstances { get; private set; }
    }
}

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>The building element calculated (CurrentInstance).</summary>
        public ModelInstance BuildingElement
        {
            get { return CurrentInstance; }
        }
    }
}
