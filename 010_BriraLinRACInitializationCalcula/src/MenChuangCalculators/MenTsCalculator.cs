/*
 * Produces the integer NS value for a MenChuang. It is stored as PreciseInt32 and does not go
 * through Common.Round.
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
    /// 未知参数
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared),
         ComponentExport(typeof(IInitializationCalculator), ComponentType.MenChuang, "NS")]
    public class MenTsCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            return SafeChecking(c, delegate(MenChuang m)
            {
                int length = 0;

                // MC_SC_NS picks the source. When it is true, MC_NS is cast to int without a
                // Validating check. When it is false, MC_TS is used only if it passes Validating;
                // otherwise the result stays 0.
                if (m.MC_SC_NS)
                {
                    length = (int)m.MC_NS;
                }
                else
                {
                    if (Validating(m.MC_TS))
                    {
                        length = (int)m.MC_TS;
                    }
                }

                // The Parameter here takes an int, unlike the length calculators, which pass a
                // rounded double.
                return new Parameter(length, PersistType.PreciseInt32);
            });
        }
    }
}
