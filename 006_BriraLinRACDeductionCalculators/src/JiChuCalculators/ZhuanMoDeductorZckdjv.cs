/*
 * Registers a non-shared IDeductionCalculator export for the ZM_MODEL component keyed "ZCKDJV", so
 * each import gets a new instance that adds nothing to BaseZhuanMoDeductionCalculators.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB;
namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZM_MODEL, "ZCKDJV")]
    public class ZhuanMoDeductorZckdjv : BaseZhuanMoDeductionCalculators, IDeductionCalculator
    {
    }
}
