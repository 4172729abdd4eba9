/*
 * Registers under key VKDJV a column deduction calculator with an empty body, so it runs entirely
 * on BaseDeductionCalculator's selection and deduction.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.柱, "VKDJV")]
    public class ZhuVkdjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
