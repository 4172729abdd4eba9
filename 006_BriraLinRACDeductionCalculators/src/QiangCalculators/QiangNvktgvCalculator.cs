/*
 * Exports, under the key NVKTGV, a deduction calculator that declares no members, so all of its
 * behaviour comes from BaseDeductionCalculator; MEF builds a fresh instance per import.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.柱, "NVKTGV")]
    public class QiangNvktgvCalculator:BaseDeductionCalculator,IDeductionCalculator
    {
    }
}
