/*
 * Exported under key QBTGLSC, this calculator copies the inherited QbtglscPiliangDeductResult
 * entries into the output and does no work of its own.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QiangQunQBZC, "QBTGLSC")]
    public class QiangQunQbtglscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
            // The entries are added one by one after whatever o.PropertyData already holds. If the
            // collection is empty, nothing is added.
            foreach (var item1 in QbtglscPiliangDeductResult) o.PropertyData.Add(item1);
           
        }
    }
}
