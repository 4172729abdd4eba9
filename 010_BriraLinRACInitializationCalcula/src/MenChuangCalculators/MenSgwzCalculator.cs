/*
 * Returns the SGWZ value for a MenChuang. It is MC_WZ passed through Common.Round, or 0 when
 * Validating rejects MC_WZ.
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
         ComponentExport(typeof(IInitializationCalculator), ComponentType.MenChuang, "SGWZ")]
    public class MenSgwzCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            return SafeChecking(c, delegate(MenChuang m)
            {
                double length = 0;

                // No other component value takes part, so the result is simply MC_WZ as an
                // MMNumberDouble Parameter.
                if (Validating(m.MC_WZ))
                {
                    length = (double)m.MC_WZ;
                }

                return new Parameter(Common.Round(length), PersistType.MMNumberDouble);
            });
        }
    }
}
