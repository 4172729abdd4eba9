/*
 * Exported under key KNQBPLSC, this calculator copies a precomputed deduction collection,
 * inherited from BaseZhuangShiDeductionCalculator, into the output and computes nothing itself.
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
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QiangQunQBZC, "KNQBPLSC")]
    public class QiangQunKnqbplscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
            // Each entry of KnqbplscPiliangDeductResult goes to o.PropertyData.Add in order, and
            // the output is not cleared first. An empty collection leaves the output unchanged.
            foreach (var item1 in KnqbplscPiliangDeductResult) o.PropertyData.Add(item1);
           
        }
    }
}
