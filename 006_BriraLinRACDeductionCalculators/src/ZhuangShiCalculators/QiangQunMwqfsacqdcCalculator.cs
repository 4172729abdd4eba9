/*
 * Registers the MWQFSACQDC calculator for room work-plane finish openings; its single override
 * leaves DedcutCompoent empty, so the result object o comes back unchanged.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RoomWorkPlaneFinishOpening, "MWQFSACQDC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunMwqfsacqdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Because base is not called here, the base class's deduction step is skipped for this
        /// key.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {

        }

    }
}
