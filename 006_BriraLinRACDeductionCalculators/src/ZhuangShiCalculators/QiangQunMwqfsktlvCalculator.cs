/*
 * Registers the MWQFSKTLV calculator for room work-plane finish openings; unlike its ZhuangShi
 * siblings it overrides nothing, so DedcutCompoent and the other members run as
 * BaseZhuangShiDeductionCalculator defines them.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RoomWorkPlaneFinishOpening, "MWQFSKTLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunMwqfsktlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
