/*
 * Registers under key VKBV a column deduction calculator that adds nothing of its own, so all
 * selection and deduction behavior comes from BaseZhuDeductionCalculator.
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
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.柱, "VKBV")]
    public class ZhuVkbvCalculator :BaseZhuDeductionCalculator,IDeductionCalculator
    {
    }
}
