/*
 * Deduction calculator exported through MEF with an empty class body, so all of its behavior comes
 * from BaseDeductionCalculator rather than the ZhuangShi base.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared makes MEF create one instance per import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQunKwqfekbv, "KWQFEKBV")]
    public class QiangQunKwqfekbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
