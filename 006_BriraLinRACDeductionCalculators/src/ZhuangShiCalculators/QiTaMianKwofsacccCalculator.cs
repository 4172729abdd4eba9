/*
 * Runs the inherited deduction for one QiTaMian key only when the base component's first entity is
 * an SPInstance whose DeductPanel has exactly six entries and passes one of four entry tests; any
 * failed check returns without calling the base.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof (IDeductionCalculator), ComponentType.QiTaMian, "KWOFSACCC")]
    public class QiTaMianKwofsacccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var dedcut = i.Option.BaseComponentForDeductCal;
            if (dedcut == null || o == null) return;
            if (dedcut.Id.NullOrEmpty() || dedcut.Versions.NullOrEmpty()
                || dedcut.Versions[0].Entitys.NullOrEmpty())
                return;
            // Only the first entity of the first version is examined; if that entity is not an
            // SPInstance, `as` yields null and the call ends.
            var instance = dedcut.Versions[0].Entitys[0] as SPInstance;
            if (instance == null) return;
            if (instance.DeductPanel.NullOrEmpty() || instance.DeductPanel.Length != 6)
                return;
            // The base runs if [0]==1, [1]==1, [2]==2 or [3]==1, so {0,0,2,0,0,0} proceeds while
            // {0,0,1,0,0,0} returns.
            if (instance.DeductPanel[0] != 1 && instance.DeductPanel[1] != 1 &&
                instance.DeductPanel[2] != 2 && instance.DeductPanel[3] != 1)
                return;
            base.DedcutCompoent(i, o);
        }
    }
}
