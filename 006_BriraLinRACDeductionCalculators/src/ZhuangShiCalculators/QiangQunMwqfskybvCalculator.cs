/*
 * Provides the MWQFSKYBV calculator for room work-plane finish openings as an empty
 * BaseDeductionCalculator subclass; the export attribute's component type and key are all it adds.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RoomWorkPlaneFinishOpening, "MWQFSKYBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunMwqfskybvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
