/*
 * Computes a GuoLiang volume for a door or window link. It reads the link's first type instance as
 * a Liang, picks a dimension according to MJS, and stores Hj × Lj × that dimension as the measured
 * quantity.
 */
using System;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators
{
    /// <summary>
    /// 门窗-体积
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.GuoLiang, "Vm")]
    public class CalGuoLiangVm : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var door = c.Component as Link;
            // A component that is not a Link, including a null one, is rejected with
            // ArgumentException.
            if (door == null)
            {
                throw new ArgumentException("the parameter of c is illegal");
            }

            if (door.Instance == null)
            {
                // With no instance, zero is written into the existing Measurement instead of a new
                // one.
                door.Measurement.MeasuredQuantity = 0;
                return door;
            }

            var liang = door.Instance.TypeInstances[0] as Liang;

            if (liang == null)
            {
                throw new ArgumentException("the parameter of c is illegal");
            }

            // An MJS value other than 1 or 2 leaves height at 0, so the volume is 0.
            var height = 0D;
            if (Calculate(liang.MJS) == 1)
            {
                height = Calculate(liang.B1Dimension);
            }
            else if (Calculate(liang.MJS) == 2)
            {
                height = Calculate(liang.B2Dimension);
            }
            Measurement measurement = new Measurement();
            // For example, MJS 1, Hj 0.2, Lj 1.5 and B1Dimension 0.24 give 0.2 × 1.5 × 0.24 =
            // 0.072.
            measurement.MeasuredQuantity = Calculate(liang.Hj) * Calculate(liang.Lj) * height;
            door.Measurement = measurement;
            return door;
        }

    }

}
