/*
 * Produces the integer YXMS value for a MenChuang, stored as PreciseInt32. It follows the same
 * selection pattern as the NS calculator, with MC_YXMS as the override.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;



namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators
{
    /// <summary>
    /// 门窗_阳台门
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared),
         ComponentExport(typeof(IInitializationCalculator), ComponentType.MenChuang, "YXMS")]
    public class MenYxmsCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            return SafeChecking(c, delegate(MenChuang m)
            {
                // The starting value is int.MaxValue rather than 0. So when MC_SC_YXMS is false
                // and MC_TS fails Validating, the Parameter carries int.MaxValue.
                int length = int.MaxValue;

                // When MC_SC_YXMS is true, MC_YXMS is cast to int and MC_TS is not read.
                if (m.MC_SC_YXMS)
                {
                    length = (int)m.MC_YXMS;
                }
                else
                {
                    if (Validating(m.MC_TS))
                    {
                        length = (int)m.MC_TS;
                    }
                }

                return new Parameter(length, PersistType.PreciseInt32);
            });
        }
    }
}
