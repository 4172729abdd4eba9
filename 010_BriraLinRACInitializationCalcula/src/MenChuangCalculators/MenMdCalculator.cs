/*
 * Computes a length for a MenChuang component under the MD key, returned through SafeChecking. It
 * starts from MC_KD and may add a term scaled by MC_ZD_HOUDU. The sum is rounded by Common.Round
 * and stored as MMNumberDouble.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;



namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators
{/// <summary>
    /// 门窗_门垛
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared),
         ComponentExport(typeof(IInitializationCalculator), ComponentType.MenChuang, "MD")]
    public class MenMdCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            return SafeChecking(c, delegate(MenChuang m)
            {
                // When MC_KD is missing or Validating rejects it, the base is 0.
                double length = Validating(m.MC_KD) ? (double)m.MC_KD : 0;

		        //门垛 新加参数计算
                if (Validating(m.MD_HX) && Validating(m.MD_LXYS) && (bool)m.MD_LXYS)
                {
                    // This branch runs only when MD_HX and MD_LXYS pass Validating and MD_LXYS is
                    // true. It adds MD_HX times MD_HXGS times MC_ZD_HOUDU/480, so 100 × 2 ×
                    // (960/480) = 400. Without a valid MC_ZD_HOUDU the factor is 0 and nothing is
                    // added.
                    double tmp = Validating(m.MC_ZD_HOUDU) ? (double)m.MC_ZD_HOUDU / 480 : 0;
                    length += (double)m.MD_HX * (int)m.MD_HXGS * tmp;
                }

                return new Parameter(Common.Round(length), PersistType.MMNumberDouble);
            });
        }
    }
}
