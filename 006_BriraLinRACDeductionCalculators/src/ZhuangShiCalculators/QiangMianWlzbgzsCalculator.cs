/*
 * Binds another key to the shared BaseZhuangShiDeductionCalculator logic, with nothing overridden
 * here.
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
    /// A new object is created for every request; the export places this calculator under
    /// IDeductionCalculator with key "LZBGZS".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi,
        "LZBGZS")]
    public class QiangMianWlzbgzsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
