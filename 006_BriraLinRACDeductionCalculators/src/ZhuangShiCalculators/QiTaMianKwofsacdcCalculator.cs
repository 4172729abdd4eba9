/*
 * Calls the inherited deduction only when the first entity of the base component's first version
 * is an SPInstance with a six-entry DeductPanel holding a 1 in any of its first four slots; every
 * other case returns early and leaves the result to this call untouched.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;
using BriraLin.RAC.DeductionCalculators.Helper;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof (IDeductionCalculator), ComponentType.QiTaMian, "KWOFSACDC")]
    public class QiTaMianKwofsacdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var dedcut = i.Option.BaseComponentForDeductCal;
            if (dedcut == null || o == null) return;
            // These checks run before Versions[0] and Entitys[0] are indexed below.
            if (dedcut.Id.NullOrEmpty() || dedcut.Versions.NullOrEmpty()
                || dedcut.Versions[0].Entitys.NullOrEmpty())
                return;
            var instance = dedcut.Versions[0].Entitys[0] as SPInstance;
            if (instance == null) return;
            if (instance.DeductPanel.NullOrEmpty() || instance.DeductPanel.Length != 6)
                return;
            // Returns only when none of entries 0 to 3 equals 1: {0,0,0,1,0,0} proceeds, and
            // {2,0,0,0,1,1} returns because entries 4 and 5 are never read.
            if (instance.DeductPanel[0] != 1 && instance.DeductPanel[1] != 1 &&
                instance.DeductPanel[2] != 1 && instance.DeductPanel[3] != 1)
                return;
            base.DedcutCompoent(i, o);
        }
    }
}
