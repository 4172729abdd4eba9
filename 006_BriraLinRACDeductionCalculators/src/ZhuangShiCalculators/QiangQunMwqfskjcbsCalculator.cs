/*
 * Supplies the MWQFSKJCBS calculator for room work-plane finish openings and overrides two base
 * members: DedcutCompoent gets an empty body, and GetDeductComponents returns null, so no
 * component list comes from this calculator.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.DeductionCalculators;
using BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators;
using System.Collections;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RoomWorkPlaneFinishOpening, "MWQFSKJCBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunMwqfskjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Null is returned rather than an empty list, so a caller that enumerates the result
            // has to test for null first.
            return null;
        }
    }
}
