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
