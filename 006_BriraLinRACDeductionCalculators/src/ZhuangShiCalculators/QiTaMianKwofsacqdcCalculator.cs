/*
 * Runs the inherited deduction only after checking the base component's first version and first
 * entity. That entity must be an SPInstance whose six-entry DeductPanel has a 1 somewhere among
 * entries 0 to 3; a null component, result or entity, or a panel of the wrong length, ends the
 * call with no deduction.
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
    [ComponentExport(typeof (IDeductionCalculator), ComponentType.QiTaMian, "KWOFSACQDC")]
    public class QiTaMianKwofsacqdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var dedcut = i.Option.BaseComponentForDeductCal;
            if (dedcut == null || o == null) return;
            if (dedcut.Id.NullOrEmpty() || dedcut.Versions.NullOrEmpty()
                || dedcut.Versions[0].Entitys.NullOrEmpty())
                return;
            // Later entities and versions are ignored; only this one decides whether the deduction
            // runs.
            var instance = dedcut.Versions[0].Entitys[0] as SPInstance;
            if (instance == null) return;
            if (instance.DeductPanel.NullOrEmpty() || instance.DeductPanel.Length != 6)
                return;
            // Any single 1 in entries 0 to 3 is enough, for example {0,0,1,0,0,0}; entries 4 and 5
            // still count toward the length check but are never tested.
            if (instance.DeductPanel[0] != 1 && instance.DeductPanel[1] != 1 &&
                instance.DeductPanel[2] != 1 && instance.DeductPanel[3] != 1)
                return;
            base.DedcutCompoent(i, o);
        }
    }
}
