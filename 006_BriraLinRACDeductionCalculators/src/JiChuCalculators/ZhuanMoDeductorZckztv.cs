/*
 * Exports a new IDeductionCalculator per import for ZM_MODEL component "ZCKZTV", adding nothing to
 * what BaseZhuanMoDeductionCalculators provides.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZM_MODEL, "ZCKZTV")]
    public class ZhuanMoDeductorZckztv : BaseZhuanMoDeductionCalculators, IDeductionCalculator
    {
    }
}
