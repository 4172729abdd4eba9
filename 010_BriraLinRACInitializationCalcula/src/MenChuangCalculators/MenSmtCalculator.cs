/*
 * Returns the SMT value for a MenChuang: MC_KD, rounded and stored as MMNumberDouble. When
 * Validating rejects MC_KD, the value is 0.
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
    /// 门窗_上面碑(作废)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared),
         ComponentExport(typeof(IInitializationCalculator), ComponentType.MenChuang, "SMT")]
    public class MenSmtCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            return SafeChecking(c, delegate(MenChuang m)
            {
                // No flag or offset applies here. The SMS calculator, by contrast, shifts the same
                // MC_KD base by 20 or 10 depending on MC_SMT.
                double length = Validating(m.MC_KD) ? (double)m.MC_KD : 0;
		        return new Parameter(Common.Round(length), PersistType.MMNumberDouble);
            });
        }
    }
}
