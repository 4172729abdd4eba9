/*
 * Plugs one wall deduction rule into MEF composition: NonShared makes every import create a fresh
 * instance, and ComponentExport tags the class with IDeductionCalculator, Q_Qiang and the key
 * WQAAZQS.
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
    /// 氨酚气相砂浆砌筑墙身
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Q_Qiang, "WQAAZQS")]
    public class QiangWqaazqsCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Hands the result o to CalculatePropertyValue together with 建筑面积 and 墙体积; this call
            // is the whole override.
            CalculatePropertyValue(o, "建筑面积", "墙体积");
        }
    }
}
