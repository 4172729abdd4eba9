/*
 * Registers another body-less calculator, so its results depend entirely on
 * BaseZhuangShiDeductionCalculator and differ from its siblings only by lookup key.
 */
using System.ComponentModel.Composition;


using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.Framework.Logger;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// Each request through the composition container yields a separate instance, so any state held
    /// by the base class is never shared; the export key is "LZACDC".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi,
        "LZACDC")]
    public class QiangMianWlzacdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
