using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// What the stair, finish and wall-skirt deductions ask of the options: the model being
    /// calculated, its instances (all, by kind, the holes in the base component) and the entity
    /// being calculated.
    /// </summary>
    public partial class CalculatorOptions
    {
        /// <summary>The model being calculated (null when none is open).</summary>
        public IRevitModel Session
        {
            get { return CurrentModel.Model; }
        }

        /// <summary>The model's instances (the file being calculated).</summary>
        public ModelFile File
        {
            get { return new ModelFile(); }
        }

        /// <summary>The model's instances by kind.</summary>
        public ModelFile Repository
        {
            get { return new ModelFile(); }
        }

        /// <summary>The holes (wall, slab and band holes) meeting the base component.</summary>
        public IList<ModelInstance> Holes
        {
            get
            {
                return CurrentModel.GetIntersectComponents(BaseComponent)
                    .Where(c => c.ComponentType == ComponentType.QiangDong || c.ComponentType == ComponentType.BanDong || c.ComponentType == ComponentType.DaiXingDong)
                    .ToList();
            }
        }

        /// <summary>The components of the kind meeting the base component, whose values the deduction reads.</summary>
        public IList<ModelInstance> GetVipCalcValue(ComponentType type)
        {
            return CurrentModel.GetIntersectComponents(BaseComponent).Where(c => c.ComponentType == type).ToList();
        }

        /// <summary>The calculation's options by name: CurEntity is the result being calculated.</summary>
        public CalculationOption CalcOption
        {
            get { return new CalculationOption(InterResult); }
        }
    }

    /// <summary>The instances of the model being calculated.</summary>
    public class ModelFile
    {
        public List<ModelInstance> ModelInstances
        {
            get { return CurrentModel.Instances.ToList(); }
        }

        public List<ModelInstance> GetInstancesByCategory(ComponentType type)
        {
            return CurrentModel.Instances.Where(i => i.ComponentType == type).ToList();
        }
    }

    /// <summary>A calculation's options by name.</summary>
    public class CalculationOption
    {
        public CalculationOption(object currentEntity)
        {
            Options = new Dictionary<string, object> { { "CurEntity", currentEntity } };
        }

        public IDictionary<string, object> Options { get; private set; }
    }
}

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>Every instance of the model being calculated.</summary>
        public IList<ModelInstance> AllComponents
        {
            get { return CurrentModel.Instances; }
        }
    }
}

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>The object being deducted (the base component).</summary>
        public ModelInstance Object
        {
            get { return BaseComponent; }
        }
    }
}

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>The storey being calculated: the base component's level id.</summary>
        public string Layer
        {
            get { return BaseComponent == null ? null : BaseComponent.LevelID; }
        }
    }
}
