using System;
using System.Linq;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculationContext
    {
        /// <summary>The host model's elements behind the current model's instances.</summary>
        public RevitProvider RvtProvider
        {
            get { return new RevitProvider(); }
        }

        /// <summary>Makes the plane geometry the calculation works with.</summary>
        public CalGeometryFactory GeoFactory
        {
            get { return new CalGeometryFactory(); }
        }

        /// <summary>The current model's instances by id.</summary>
        public InstanceProvider InsProvider
        {
            get { return new InstanceProvider(); }
        }
    }

    public partial class CalculatorOptions
    {
        /// <summary>The model's components by id (GetHost).</summary>
        public ComponentProvider ComProvider
        {
            get { return new ComponentProvider(); }
        }
    }
}

namespace BriraLin.RAC.Core.Calculate
{
    /// <summary>
    /// The host model's elements behind the current model's instances. Its calls give the host's own
    /// types, so they are written where those types are known (the deduction calculators).
    /// </summary>
    public class RevitProvider
    {
    }

    /// <summary>
    /// Makes the plane geometry (lines, outlines, surfaces) a calculation works with; its calls give
    /// the host's types, so they are written where those types are known (the deduction calculators).
    /// </summary>
    public class CalGeometryFactory
    {
    }

    /// <summary>The instances of the current model by id.</summary>
    public class InstanceProvider
    {
        /// <summary>The instance with the id (null when none has it).</summary>
        public ModelInstance GetInsById(Guid id)
        {
            return CurrentModel.Instances.FirstOrDefault(i => i.Id == id);
        }
    }

    /// <summary>The components of the current model by id.</summary>
    public class ComponentProvider
    {
        /// <summary>The component with the id: the instance that stands for it (null when none has it).</summary>
        public ModelInstance GetHost(Guid id)
        {
            return new InstanceProvider().GetInsById(id);
        }
    }
}
