/*
 * Registers the MWQFSKBV calculator for room work-plane finish openings; it declares no members
 * and derives from BaseDeductionCalculator rather than the ZhuangShi base, so all its behaviour
 * comes from that base unchanged.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RoomWorkPlaneFinishOpening, "MWQFSKBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunMwqfskbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
