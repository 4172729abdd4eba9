/*
 * Exports a ZHUANGSHI calculator under key MWWBKTLV that derives from
 * BaseZhuangShiDeductionCalculator but overrides nothing. It therefore runs the base class's
 * deduction step rather than the PreMNWLJYJ pass-through that the other calculators here define.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;

using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators {
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZHUANGSHI, "MWWBKTLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwbktlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator {
        // Do nothing
    }
}
