/*
 * Registers a QITAMIAN calculator that declares no members, so its deduction and all other
 * behaviour come unchanged from BaseZhuangShiDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The container makes a new instance per request because of NonShared.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QITAMIAN, "MWOFEKTLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMwofektlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
