/*
 * Inherits all deduction logic from BaseZhuangShiDeductionCalculator and adds none. It serves only
 * to export a calculator for the QiangMian key MWWFKTCV.
 */
using System.ComponentModel.Composition;

using DbComponentType = BriraLin.RAC.Core.DB.Component.Types.ComponentType;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;


using System.Collections.Concurrent;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared makes MEF construct a new instance per import. The export below uses key MWWFKTCV.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), DbComponentType.QiangMian, "MWWFKTCV")]
    public class QiangMianMwwfktcvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
