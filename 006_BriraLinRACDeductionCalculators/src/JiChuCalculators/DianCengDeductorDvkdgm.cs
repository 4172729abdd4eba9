/*
 * Registers a calculator under ComponentType.DCKC with key "DVKDGM". It adds nothing to its base
 * class, so all behaviour comes from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DCKC, "DVKDGM")]
    public class DianCengDeductorDvkdgm : BaseDeductionCalculator,IDeductionCalculator
    { }
}
