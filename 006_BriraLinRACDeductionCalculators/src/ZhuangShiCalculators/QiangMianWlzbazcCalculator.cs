/*
 * Maps one more entry to BaseZhuangShiDeductionCalculator; the class body is empty, so changing
 * the base class changes this calculator too.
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
    /// NonShared gives each consumer an independent instance; the export attaches
    /// IDeductionCalculator, ComponentType.ZhuangShi and key "LZBAZC".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi,
        "LZBAZC")]
    public class QiangMianWlzbazcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
