/*
 * Exports the MWQFSKXBV calculator for room work-plane finish openings with no members of its own;
 * all its work is inherited from BaseDeductionCalculator, and MEF builds a new instance for each
 * import.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RoomWorkPlaneFinishOpening, "MWQFSKXBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunMwqfskxbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
