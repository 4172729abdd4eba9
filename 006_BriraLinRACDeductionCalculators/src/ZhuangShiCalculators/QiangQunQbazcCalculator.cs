/*
 * Exported under key QBAZC, this calculator copies the inherited QbazcPiliangDeductResult
 * collection into the output and derives nothing from the component.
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
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QiangQunQBZC, "QBAZC")]
    public class QiangQunQbazcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
            // The entries are added to o.PropertyData one by one, after anything already there. If
            // the collection is empty, the output keeps only what it had before.
            foreach (var item1 in QbazcPiliangDeductResult) o.PropertyData.Add(item1);
           
        }
    }
}
