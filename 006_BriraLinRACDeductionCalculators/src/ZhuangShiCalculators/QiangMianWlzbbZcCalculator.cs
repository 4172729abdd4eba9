/*
 * Registers a QiangMian calculator on BaseZhuangShiDeductionCalculator. Its DedcutCompoent
 * override replaces the base version with a body that has no statements, so o is left unchanged.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using PvLogiciels.dotNetProtector;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared gives each MEF import a fresh instance, and the export keys the class by QiangMian
    /// and LZBBZC.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), (ComponentType)ZhuangShiComponentType.QiangMian, "LZBBZC")]
    public class QiangMianWlzbbzcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减方法,该方法处理扣减的逻辑
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
