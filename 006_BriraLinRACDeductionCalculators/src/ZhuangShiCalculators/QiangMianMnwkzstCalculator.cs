/*
 * Exported as an IDeductionCalculator for MiaoNiWaiQiangMian under the key MNWKZST; it adds no
 * members, so all behaviour comes from BaseDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.DeductionCalculators;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared makes MEF build a separate instance per import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MiaoNiWaiQiangMian, "MNWKZST")]
    public class QiangMianMnwkzstCalculator : BaseDeductionCalculator
    {
    }
}
