/*
 * Registers a calculator under ComponentType.DCKC with key "DVKFBV". It overrides nothing, so any
 * call it receives runs BaseDeductionCalculator's own code.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DCKC, "DVKFBV")]
    public class DianCengDeductorDvkfbv : BaseDeductionCalculator,IDeductionCalculator
    { }
}
