/*
 * Exports a QiangMian calculator under key "KWWFEKTLV" with no members of its own, so its behavior
 * is entirely that of BaseZhuangShiDeductionCalculator. NonShared yields a new instance per
 * import.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KWWFEKTLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKwwfektlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
