/*
 * Exports a QiTaMian calculator for one code that declares no members, so all of its behaviour is
 * inherited from BaseDeductionCalculator rather than BaseZhuangShiDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The NonShared policy makes MEF create a new instance for each import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KNOFKBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofkbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
