/*
 * Exports, through ComponentExport for CzDifBJZ under key "D1KTGV", a MEF part created fresh for
 * each import, adding nothing to BaseDeductionCalculator's empty-result behavior.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry;
using System.ComponentModel.Composition;
namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.CzDifBJZ, "D1KTGV")]
    public class TiaoYanTianGouCalculatorD1KTGV : BaseDeductionCalculator, IDeductionCalculator
    {

    }
}
