/*
 * Exported under key QBGLSC, this calculator copies the inherited QbglscPiliangDeductResult
 * entries into the output and does no calculation itself.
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
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QiangQunQBZC, "QBGLSC")]
    public class QiangQunQbglscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
            // The entries are passed to o.PropertyData.Add in order and follow any data already in
            // it. An empty collection leaves the output unchanged.
            foreach (var item1 in QbglscPiliangDeductResult) o.PropertyData.Add(item1);
           
        }
    }
}
