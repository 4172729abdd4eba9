/*
 * Exports the GouCao deduction calculator keyed "WKGZV" as an IDeductionCalculator. Its body is
 * empty, so BaseDeductionCalculator does everything, and NonShared keeps instances from being
 * shared between MEF imports.
 */
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.GouCao, "WKGZV")]
    public class GouCaoCalculatorWkgzv : BaseDeductionCalculator, IDeductionCalculator
    {

    }
}
