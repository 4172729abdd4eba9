/*
 * Registers a QiangMian calculator on BaseZhuangShiDeductionCalculator. Its DedcutCompoent
 * override holds only whitespace and does not call the base, so deduction through this class
 * leaves the InterResult o exactly as the caller supplied it.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using PvLogiciels.dotNetProtector;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared gives each MEF import a fresh instance, and the export keys the class by QiangMian
    /// and LZBBYDSC.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), (ComponentType)ZhuangShiComponentType.QiangMian, "LZBBYDSC")]
    public class QiangMianWlzbbydscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减方法,该方法处理扣减的逻辑
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
        }
    }
}
