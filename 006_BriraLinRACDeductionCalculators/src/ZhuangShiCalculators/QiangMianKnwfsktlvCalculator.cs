/*
 * Registers a calculator for ComponentType.JT_WALLSURFACE under key "KNWFSKTLV" with no members of
 * its own, so all behavior comes from BaseZhuangShiDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared makes MEF create a new instance per import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.JT_WALLSURFACE, "KNWFSKTLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKnwfsktlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
