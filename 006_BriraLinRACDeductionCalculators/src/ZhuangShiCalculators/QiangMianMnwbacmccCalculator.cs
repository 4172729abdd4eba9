/*
 * Exports a ZHUANGSHI calculator under key MNWBACMCC that declares no members of its own. All of
 * its deduction behaviour is inherited unchanged from BaseDeductionCalculator.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;

using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators {
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZHUANGSHI, "MNWBACMCC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMnwbacmccCalculator : BaseDeductionCalculator, IDeductionCalculator {
        // Nothing
    }
}
