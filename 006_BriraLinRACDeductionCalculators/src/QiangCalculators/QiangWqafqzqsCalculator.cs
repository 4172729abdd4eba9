/*
 * Supplies the Q_Qiang calculator for key WQAFQZQS as a non-shared MEF part, so each import gets
 * its own instance; unlike several sibling calculators it builds on BaseQiangCalculator rather
 * than BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;
namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// 氨酚气相砂浆浇砌墙身
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Q_Qiang, "WQAFQZQS")]
    public class QiangWqafqzqsCalculator : BaseQiangCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Uses the same 建筑面积 and 墙体积 pairing as the WQAAZQS calculator, applied to the result
            // o.
            CalculatePropertyValue(o, "建筑面积", "墙体积");
        }
    }
}
