/*
 * Wall-face deduction calculator keyed "KNWBWDLSI" whose DedcutCompoent override has an empty
 * body, so calling it leaves the InterResult as it was.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared makes MEF create a new instance for each import, so no state carries over.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallFace, "KNWBWDLSI")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKnwbwdlsiCalculator : BaseZhuangShiDeductionCalculator,IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
        }

    }
}
