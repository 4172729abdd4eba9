using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>In a deduction, the component deducted from (the component being calculated).</summary>
        public ModelInstance SourceComponent
        {
            get { return CurrentInstance; }
        }
    }
}

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>A component others depend on (a finish on its host, a strip on its slab).</summary>
    public interface IDependencyComponent
    {
    }

    public partial class ModelInstance : IDependencyComponent
    {
    }
}

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>Whether stairs are deducted even when no landing is among the deducted components.</summary>
        public bool IgnoreStairsLandingMark { get; set; }
    }
}

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        /// <summary>The id of the instance's element, by which its document finds it (null without an element).</summary>
        public BriraLin.RvtWrapper.Core.DB.IElementId Reference
        {
            get { return Instance == null ? null : Instance.Id; }
        }
    }
}

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>The component selected for the calculation (the component being calculated).</summary>
        public ModelInstance SelectComponent
        {
            get { return CurrentInstance; }
        }
    }
}
