/*
 * Exported under key QBBTZC, this calculator copies the inherited QbbtzcPiliangDeductResult
 * entries into the output without doing any calculation of its own.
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
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QiangQunQBZC, "QBBTZC")]
    public class QiangQunQbbtzcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
            // The entries go to o.PropertyData.Add in the collection's order, and nothing is
            // removed first. An empty collection therefore leaves the output as it was.
            foreach (var item1 in QbbtzcPiliangDeductResult) o.PropertyData.Add(item1);
           
        }
    }
}
