/*
 * Supplies the Q_Qiang calculator for key WQKZHV as a non-shared MEF part on
 * BaseDeductionCalculator, with one CalculatePropertyValue call in its override.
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
    /// 三元复合保温砌块
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Q_Qiang, "WQKZHV")]
    public class QiangWqkzhvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Pairs 建筑面积 with 墙体积 on the result o, the same names that the WQAAZQS and WQKQDVE
            // calculators use.
            CalculatePropertyValue(o, "建筑面积", "墙体积");
        }
    }
}
