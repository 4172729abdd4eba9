/*
 * Wall-face deduction calculator keyed "WBWZC" whose DedcutCompoent looks up the SysComponent
 * behind the options' PreProperty and writes nothing to the InterResult.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Parameter;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WallFace, "WBWZC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianWbwzcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // The property is first scoped within i.RacProject, and the component is then read
            // from that scope using the same project.
            SysComponent component = i.PreProperty.Scope(i.RacProject).Component(i.RacProject);           
        }

    }
}
