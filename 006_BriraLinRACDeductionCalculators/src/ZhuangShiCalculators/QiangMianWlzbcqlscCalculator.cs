/*
 * Gives a further key its own calculator type while taking all behaviour, unmodified, from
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
    /// Same registration as the sibling calculators with the two attributes listed the other way
    /// round; key "LZBCQLSC", one new instance per import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi,
        "LZBCQLSC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianWlzbcqlscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
