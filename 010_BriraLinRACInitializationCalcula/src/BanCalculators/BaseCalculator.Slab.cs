using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.InitializationCalculators.BanCalculators;

namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// What the slab-shape calculators share: whether a property's value is already known (a value
    /// set on it), the engine's own evaluation of codes (none here: the calculator goes on), and the
    /// profile plane of a slanted slab (through the start of its path, across it).
    /// </summary>
    public abstract partial class BaseCalculator
    {
        protected bool GetValueFromCache(PropertyPackage property)
        {
            return property != null && property.Value != null;
        }

        protected InterResult engineEvaluation(CalculatorOptions c, string[] codes)
        {
            return null;
        }

        protected SketchPlane CreateProfilePlane(Transform start, Transform end)
        {
            var normal = (end.Origin - start.Origin).Normalize();
            return new SketchPlane(start.Origin, normal);
        }
    }
}
