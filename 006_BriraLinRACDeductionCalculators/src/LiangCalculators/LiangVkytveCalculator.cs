/*
 * Declares the "VKYTVE" window calculator as a plain BaseDeductionCalculator with no overrides, so
 * any change to that base class changes this calculator's results too.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.IFCWINDOW, "VKYTVE")]
    public class LiangVkytveCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
