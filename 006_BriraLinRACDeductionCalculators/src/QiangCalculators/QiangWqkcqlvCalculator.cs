/*
 * Mirrors the WQKCLV calculator for key WQKCQLV: same BaseQiangCalculator base and non-shared MEF
 * export, with one CalculatePropertyValue call on the result o.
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
    /// 抗裂防水砂浆内墙面 
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Q_Qiang, "WQKCQLV")]
    public class QiangWqkcqlvCalculator : BaseQiangCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Differs from WQKCLV only here: the pairing uses 内部模板面积, the interior formwork area,
            // instead of the exterior one.
            CalculatePropertyValue(o, "建筑面积", "内部模板面积");
        }
    }
}
