/*
 * Computes the SSBH value for a MenChuang by choosing a width and returning it rounded as
 * MMNumberDouble.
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
    /// 门窗下碑
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared),
         ComponentExport(typeof(IInitializationCalculator), ComponentType.MenChuang, "SSBH")]
    public class MenSsbhCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            return SafeChecking(c, delegate(MenChuang m)
            {
                double length = 0;

                // The result stays 0 unless MC_KD passes Validating, even when MC_SC_SSBKD selects
                // MC_SSBKD.
                if (Validating(m.MC_KD))
                {
                    // MC_SC_SSBKD true takes MC_SSBKD and false takes MC_KD. No offset is applied
                    // to either.
                    length = m.MC_SC_SSBKD ? (double)m.MC_SSBKD : (double)m.MC_KD;
                }

                return new Parameter(Common.Round(length), PersistType.MMNumberDouble);
            });
        }
    }
}
