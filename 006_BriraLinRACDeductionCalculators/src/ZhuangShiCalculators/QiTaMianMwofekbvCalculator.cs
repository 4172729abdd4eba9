/*
 * Registers a QITAMIAN calculator that declares no members and derives from
 * BaseDeductionCalculator instead of BaseZhuangShiDeductionCalculator, so all of its behaviour is
 * inherited.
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
    /// NonShared gives each import its own instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QITAMIAN, "MWOFEKBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMwofekbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
