/*
 * Sums a MianJi total per structure layer and stores it under the MianJi key before calling the
 * inherited deduction. For each layer, RemoveFromValues("MianJi") runs on the property set and on
 * each value before that value's MianJi is added with TrySum.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.DeductionCalculators.Helper;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof (IDeductionCalculator), ComponentType.QiTaMian, "KWOFSKTQV")]
    public class QiTaMianKwofsktqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var dedcut = i.Option.BaseComponentForDeductCal;
            if (dedcut == null || o == null) return;
            foreach (var dStrucutureLayer in o.DStrucutureLayer())
            {
                var area = Area.ZERO;
                dStrucutureLayer.DSLDeductProperty.RemoveFromValues("MianJi");
                // This loop enumerates Values directly rather than an array copy, so it reads the
                // collection live while RemoveFromValues runs on each value.
                foreach (var prop in dStrucutureLayer.DSLDeductProperty.Values)
                {
                    prop.RemoveFromValues("MianJi");
                    area.TrySum(prop.MianJi);
                }
                // A layer whose Values is empty stores Area.ZERO here.
                dStrucutureLayer.DSLDeductProperty["MianJi"] = area;
            }
            base.DedcutCompoent(i, o);
        }
    }
}
