/*
 * An empty subclass of BaseZhuangShiDeductionCalculator, so all deduction logic is inherited. Its
 * only job is to be exported under the key MWWFACDC for the QiangMian component type.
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
    /// NonShared makes MEF create a new instance for every import instead of reusing one.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), DbComponentType.QiangMian, "MWWFACDC")]
    public class QiangMianMwwfacdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
