/*
 * Computes the SMD value for a MenChuang in one of two ways, chosen by MC_SC_SMDCZ: from the
 * component's geometry, or from a width. The geometry path asks CalculatorManager for the wrapper
 * of c.ComponentId and reads its faces, which is why System.Linq is imported.
 */
using System.Linq;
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
         ComponentExport(typeof(IInitializationCalculator), ComponentType.MenChuang, "SMD")]
    public class MenSmdCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            return SafeChecking(c, delegate(MenChuang m)
            {
                double length = 0;

                // MC_SC_SMDCZ is used directly as a bool, with no Validating check.
                if (m.MC_SC_SMDCZ)
                {
		            var faces = this.CalculatorManager.GetComponentWrapper(c.ComponentId).GetFaces();
		            // Only the face with the largest Area counts, and MC_SMDCZ multiplies it: for
		            // example, 2 × 1.5 = 3.
		            var maxArea = faces.Max(i => i.Area) ;
		            length = (double)m.MC_SMDCZ * maxArea;
                }
                else
                {
                    // In the width path nothing is set unless MC_KD passes Validating. MC_SC_SMDKD
                    // then decides whether MC_SMDKD is used instead of MC_KD.
                    if (Validating(m.MC_KD))
                    {
                        length = m.MC_SC_SMDKD ? (double)m.MC_SMDKD : (double)m.MC_KD;
                        
                        //窗子特殊阳台窗到地
                        if (Validating(m.MC_SFYTC_DD) && (bool)(m.MC_SFYTC_DD))
                        {
                            // When MC_SFYTC_DD is valid and true, the chosen width is reduced by
                            // 20, so 1200 becomes 1180.
                            length = m.MC_SC_SMDKD ? (double)m.MC_SMDKD - 20 : (double)m.MC_KD - 20;
                        }
                    }
                }

                return new Parameter(Common.Round(length), PersistType.MMNumberDouble);
            });
        }
    }
}
