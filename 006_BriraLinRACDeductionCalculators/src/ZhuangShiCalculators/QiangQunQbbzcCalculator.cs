/*
 * Exported under key QBBZC, this calculator hands the inherited QbbzcPiliangDeductResult
 * collection to the output unchanged.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared gives every import its own instance. The export ties it to IDeductionCalculator
    /// and ComponentType.QiangQunQBZC.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QiangQunQBZC, "QBBZC")]
    public class QiangQunQbbzcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
            // Each entry is appended to o.PropertyData without clearing it, so an empty collection
            // adds nothing.
            foreach (var item1 in QbbzcPiliangDeductResult) o.PropertyData.Add(item1);
           
        }
    }
}
