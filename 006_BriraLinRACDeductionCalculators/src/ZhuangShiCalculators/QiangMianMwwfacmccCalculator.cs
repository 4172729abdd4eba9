/*
 * Adds no members, so it behaves exactly like BaseZhuangShiDeductionCalculator. It is registered
 * separately so that the key MWWFACMCC resolves to a calculator.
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
    /// Exports under the IDeductionCalculator contract for DbComponentType.QiangMian with key
    /// MWWFACMCC. NonShared below gives each import its own instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), DbComponentType.QiangMian, "MWWFACMCC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfacmccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
