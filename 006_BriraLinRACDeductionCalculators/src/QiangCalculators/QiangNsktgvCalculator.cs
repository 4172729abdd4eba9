/*
 * Exports, under ComponentType.RST and the key "NSKTGV", a deduction calculator that declares
 * nothing itself, so BaseDeductionCalculator supplies all of its behavior.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RST, "NSKTGV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNsktgvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
