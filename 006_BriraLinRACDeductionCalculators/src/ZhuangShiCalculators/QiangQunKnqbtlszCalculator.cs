/*
 * Exported under key KNQBTLSZ, this calculator moves the inherited KnqbtlszDeductResult entries
 * into the output and does no calculation of its own.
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
    /// With NonShared, the MEF container builds a new instance for each import instead of reusing
    /// one across components.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QiangQunQBZC, "KNQBTLSZ")]
    public class QiangQunKnqbtlszCalculator : BaseZhuangShiDeductionCalculator,IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
            // Entries are appended to whatever o.PropertyData already holds, so an empty inherited
            // collection adds nothing.
            foreach (var item1 in KnqbtlszDeductResult) o.PropertyData.Add(item1);
           
        }
    }
}
