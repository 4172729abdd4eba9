/*
 * Exports, under the key NVKYLV, a deduction calculator that adds nothing to
 * BaseDeductionCalculator. Every step it runs is inherited, and NonShared makes MEF create one per
 * import.
 */
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator),ComponentType.柱,"NVKYLV")]
    public class QiangNvkylvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
 
}
