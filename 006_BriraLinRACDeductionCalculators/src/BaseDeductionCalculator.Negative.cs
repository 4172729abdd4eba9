using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators
{
    /// <summary>
    /// The default deduction and the negative volume and weight results: what the components
    /// deducted take out of the host, added up (as negative amounts, mm³ and kg) on the options' result.
    /// </summary>
    public partial class BaseDeductionCalculator
    {
        private const string NegativeVolumeName = "NegativeVolume";
        private const string NegativeWeightName = "NegativeWeight";
        private const double CubicMmPerCubicM = 1e9;

        /// <summary>
        /// 缺省的扣减：宿主减去扣减构件所占的量。
        /// </summary>
        protected void DefultDedcutCompoent(CalculatorOptions i, InterResult o)
        {
            base.DedcutCompoent(i, o);
        }

        /// <summary>The volume the deducted components take out of the host, as a negative result.</summary>
        protected void CalculateComponentNegativeVolumeResult(CalculatorOptions options)
        {
            SetNegative(options, NegativeVolumeName, DeductedComponents(options).Sum(c => GetDeductVolume(options.BaseComponent, c)));
        }

        /// <summary>The weight of what the deducted components take out (volume × their Density, kg/m³).</summary>
        protected void CalculateComponentNegativeWeightResult(CalculatorOptions options)
        {
            SetNegative(options, NegativeWeightName, DeductedComponents(options)
                .Sum(c => GetDeductVolume(options.BaseComponent, c) / CubicMmPerCubicM * c.GetNamedNumber("Density")));
        }

        /// <summary>The whole volume of the deducted members, as a negative result.</summary>
        protected void CalculateMemberNegativeVolumeResult(CalculatorOptions options)
        {
            SetNegative(options, NegativeVolumeName, DeductedComponents(options).Sum(c => c.Volume));
        }

        /// <summary>The whole weight of the deducted members (volume × their Density, kg/m³).</summary>
        protected void CalculateMemberNegativeWeightResult(CalculatorOptions options)
        {
            SetNegative(options, NegativeWeightName, DeductedComponents(options).Sum(c => c.Volume / CubicMmPerCubicM * c.GetNamedNumber("Density")));
        }

        private IEnumerable<ModelInstance> DeductedComponents(CalculatorOptions options)
        {
            if (options.DeductComponent != null)
            {
                return new[] { options.DeductComponent };
            }
            return (Components ?? new List<ModelInstance>()).Where(c => c != null);
        }

        private static void SetNegative(CalculatorOptions options, string name, double amount)
        {
            if (options.BaseComponent != null)
            {
                var before = options.Result[name] as double?;
                options.Result[name] = (before ?? 0.0) - amount;
            }
        }
    }
}
