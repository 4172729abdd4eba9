/*
 * Exports a QiangMian calculator under key "KWWFEKXBV" whose body is empty, leaving all
 * IDeductionCalculator behavior to BaseDeductionCalculator. Under NonShared, every import receives
 * its own instance.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KWWFEKXBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKwwfekxbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
