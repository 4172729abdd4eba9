/*
 * Supplies an empty calculator whose whole deduction behaviour is inherited from
 * BaseZhuangShiDeductionCalculator.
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
    /// Registered under ComponentType.ZhuangShi with key "LZKTLV"; NonShared gives every import a
    /// separate instance, whichever order the attributes appear in.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi,
        "LZKTLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianWlzktlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
