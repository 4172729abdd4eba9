/*
 * Computes the SGCL length for a MenChuang. It takes MC_KD as the base, adds a fixed 340 when
 * MC_SZYLCYH is true, and adds Q_MBHCZ when that value passes Validating. The sum is rounded and
 * returned as an MMNumberDouble Parameter.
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
    /// 门_过梁下口
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared),
         ComponentExport(typeof(IInitializationCalculator), ComponentType.MenChuang, "SGCL")]
    public class MenSgclCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            return SafeChecking(c, delegate(MenChuang m)
            {
                double length = 0;

                // Without a valid MC_KD the base stays 0, but both additions below still apply.
                if (Validating(m.MC_KD))
                {
                    length = (double)m.MC_KD;
                }

		        // The two additions are independent of each other. For example, MC_KD 900 with the
		        // flag true and Q_MBHCZ 60 gives 900 + 340 + 60 = 1300.
		        if(Validating(m.MC_SZYLCYH)&&(bool)m.MC_SZYLCYH){
			        length = length + 340;
		        }
		        if(Validating(m.Q_MBHCZ)){
			        length = length + (double)m.Q_MBHCZ;
		        }
                return new Parameter(Common.Round(length), PersistType.MMNumberDouble);
            });
        }
    }
}
