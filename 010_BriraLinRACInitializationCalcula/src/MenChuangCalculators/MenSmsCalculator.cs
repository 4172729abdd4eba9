/*
 * Computes the SMS length for a MenChuang from MC_KD, shifted by the MC_SMT flag, or replaced by
 * MC_SMSKD when MC_SC_SMSKD is set. The result is rounded and stored as MMNumberDouble.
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
    /// 门窗上面碑
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared),
         ComponentExport(typeof(IInitializationCalculator), ComponentType.MenChuang, "SMS")]
    public class MenSmsCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            return SafeChecking(c, delegate(MenChuang m)
            {
                double length = 0;

                if (Validating(m.MC_KD))
                {
                    length = (double)m.MC_KD;
                    // Exactly one of these two lines runs. MC_SMT true gives MC_KD − 20 and false
                    // gives MC_KD + 10, so 900 becomes 880 or 910.
                    if (m.MC_SMT) length -= 20;
                    if (!m.MC_SMT) length += 10;
                    // This override replaces the shifted value entirely. It is reached only when
                    // MC_KD is valid; otherwise the result is 0.
                    if (m.MC_SC_SMSKD)
                    {
                        length = (double)m.MC_SMSKD;
                    }
                }
                return new Parameter(Common.Round(length), PersistType.MMNumberDouble);
            });

        }
    }
}
