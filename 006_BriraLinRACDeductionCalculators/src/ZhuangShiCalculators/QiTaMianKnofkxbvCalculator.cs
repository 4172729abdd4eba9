/*
 * Exports a QiTaMian calculator for one code with no members of its own, so all behaviour comes
 * from BaseDeductionCalculator rather than BaseZhuangShiDeductionCalculator.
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
    /// NonShared makes MEF build a new instance for each import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KNOFKXBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofkxbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
