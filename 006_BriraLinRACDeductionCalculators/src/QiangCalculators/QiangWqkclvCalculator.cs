/*
 * Supplies the Q_Qiang calculator for key WQKCLV as a non-shared MEF part derived from
 * BaseQiangCalculator; its override makes a single CalculatePropertyValue call on the result o.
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
    /// 抗裂防水砂浆外墙面 
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Q_Qiang, "WQKCLV")]
    public class QiangWqkclvCalculator : BaseQiangCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Pairs 建筑面积 with 外部模板面积, the exterior formwork area, rather than with 墙体积 as the
            // wall-body keys do.
            CalculatePropertyValue(o, "建筑面积", "外部模板面积");
        }
    }
}
