/*
 * Exports a calculator for QiangMian components under key "KWWFEACMCC" that adds no members, so
 * all its IDeductionCalculator behavior is inherited from BaseDeductionCalculator. NonShared gives
 * each import its own instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KWWFEACMCC")]
    public class QiangMianKwwfeacmccCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
