/*
 * Recomputes, for every structure layer returned by o.DStrucutureLayer(), a MianJi total in
 * DSLDeductProperty. It starts from Area.ZERO, adds the MianJi of each deduct property value, and
 * stores the result under "MianJi"; only then does the inherited deduction run.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.DeductionCalculators.Helper;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof (IDeductionCalculator), ComponentType.QiTaMian, "KWOFSKQLV")]
    public class QiTaMianKwofskqlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var dedcut = i.Option.BaseComponentForDeductCal;
            // Returning here also skips the base deduction.
            if (dedcut == null || o == null) return;
            foreach (var dStrucutureLayer in o.DStrucutureLayer())
            {
                var area = Area.ZERO;
                dStrucutureLayer.DSLDeductProperty.RemoveFromValues("MianJi");
                // The loop runs over an array copy of Values, and the closure shares the area
                // local, so the sum it builds is the value assigned below.
                Array.ForEach(dStrucutureLayer.DSLDeductProperty.Values.ToArray(), prop =>
                {
                    prop.RemoveFromValues("MianJi");
                    area.TrySum(prop.MianJi);
                });
                // Writing the key after the loop means the stored total reflects every value
                // summed above; a layer with no values stores Area.ZERO.
                dStrucutureLayer.DSLDeductProperty["MianJi"] = area;
            }
            base.DedcutCompoent(i, o);
        }
    }
}
