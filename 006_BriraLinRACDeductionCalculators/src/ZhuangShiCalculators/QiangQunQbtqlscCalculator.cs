/*
 * Exported under key QBTQLSC, this calculator copies the inherited QbtqlscPiliangDeductResult
 * collection into the output and does no calculation.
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
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QiangQunQBZC, "QBTQLSC")]
    public class QiangQunQbtqlscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
            // Each entry goes to o.PropertyData.Add in order, and the output is not cleared. An
            // empty inherited collection leaves the output as it was.
            foreach (var item1 in QbtqlscPiliangDeductResult) o.PropertyData.Add(item1);
           
        }
    }
}
