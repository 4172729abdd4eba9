/*
 * Exported under key QBQLSC, this calculator moves the inherited QbqlscPiliangDeductResult
 * collection into the output without computing anything.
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
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QiangQunQBZC, "QBQLSC")]
    public class QiangQunQbqlscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
            // This loop appends every entry to o.PropertyData and never clears it first. The same
            // collection is also what QiangQunQbwtzcCalculator copies.
            foreach (var item1 in QbqlscPiliangDeductResult) o.PropertyData.Add(item1);
           
        }
    }
}
