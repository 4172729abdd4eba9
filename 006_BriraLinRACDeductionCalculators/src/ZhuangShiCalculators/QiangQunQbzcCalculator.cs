/*
 * Exported under key QBZC, this calculator copies the inherited QbzcPiliangDeductResult collection
 * into the output and computes nothing itself.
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
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QiangQunQBZC, "QBZC")]
    public class QiangQunQbzcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
            // Every entry is passed to o.PropertyData.Add in order, after any existing data. An
            // empty collection adds nothing to the output.
            foreach (var item1 in QbzcPiliangDeductResult) o.PropertyData.Add(item1);
           
        }
    }
}
