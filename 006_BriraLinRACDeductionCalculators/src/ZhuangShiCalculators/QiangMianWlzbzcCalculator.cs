/*
 * Adds a body-less calculator, so any edit to BaseZhuangShiDeductionCalculator alters what this
 * entry computes as well.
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
    /// NonShared keeps instances separate across imports; lookups in ComponentType.ZhuangShi with
    /// key "LZBZC" resolve here.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi,
        "LZBZC")]
    public class QiangMianWlzbzcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
