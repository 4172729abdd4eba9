/*
 * Exports, under the key NVKYBV, a deduction calculator with an empty body. Selection and
 * deduction are both inherited unchanged from BaseDeductionCalculator, and NonShared gives each
 * import its own instance.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.DeductionCalculators.LiangCalculators;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator),ComponentType.柱,"NVKYBV")]
    public class QiangNvkybvCalculator:BaseDeductionCalculator,IDeductionCalculator
    {
    }
}
