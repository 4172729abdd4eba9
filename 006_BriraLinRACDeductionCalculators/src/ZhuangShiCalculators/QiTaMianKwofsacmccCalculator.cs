/*
 * Filters the inherited deduction for one QiTaMian key: the base component, its first version and
 * its first entity must exist. That entity must be an SPInstance whose DeductPanel has exactly six
 * entries, and at least one of entries 0 to 3 must equal 1 before the base call runs.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core;
using BriraLin.RAC.DeductionCalculators.Helper;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof (IDeductionCalculator), ComponentType.QiTaMian, "KWOFSACMCC")]
    public class QiTaMianKwofsacmccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var dedcut = i.Option.BaseComponentForDeductCal;
            if (dedcut == null || o == null) return;
            // These checks come before the [0] indexing below.
            if (dedcut.Id.NullOrEmpty() || dedcut.Versions.NullOrEmpty()
                || dedcut.Versions[0].Entitys.NullOrEmpty())
                return;
            var instance = dedcut.Versions[0].Entitys[0] as SPInstance;
            if (instance == null) return;
            if (instance.DeductPanel.NullOrEmpty() || instance.DeductPanel.Length != 6)
                return;
            // {1,0,0,0,0,0} reaches the base call; {0,0,0,0,0,0} and {3,3,3,3,1,1} return here.
            if (instance.DeductPanel[0] != 1 && instance.DeductPanel[1] != 1 &&
                instance.DeductPanel[2] != 1 && instance.DeductPanel[3] != 1)
                return;
            base.DedcutCompoent(i, o);
        }
    }
}
