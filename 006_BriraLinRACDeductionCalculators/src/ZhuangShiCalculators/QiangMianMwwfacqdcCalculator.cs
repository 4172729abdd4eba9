/*
 * An empty class whose deduction behaviour is entirely inherited from
 * BaseZhuangShiDeductionCalculator. It exists to bind the key MWWFACQDC to a calculator.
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
    /// MEF builds a fresh instance per import because of NonShared. The export pairs QiangMian with
    /// key MWWFACQDC.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), DbComponentType.QiangMian, "MWWFACQDC")]
    public class QiangMianMwwfacqdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
