/*
 * Computes the JMXZ space property. After the five fills shared with the sibling calculators, JMXZ
 * is set from _SuperJMXZ and handed to the PostSet_Jmxz step. The class is exported under
 * ComponentType.SPACE with the key JMXZ, and a new instance is created for each import.
 */
using System.ComponentModel.Composition;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
	/// <summary>
	/// 空间->其他->建筑面积空洞
	/// </summary>
	[ComponentExport(typeof (IInitializationCalculator), ComponentType.SPACE, "JMXZ")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class LanBanCalculatorJmxz : BaseCalculator, IInitializationCalculator
	{
		/// <summary>
		/// Returns the InterResult built by the chain, reading no input other than c.
		/// </summary>
		public InterResult Calculate(CalculatorOptions c)
		{
            // JMXZ is one times _SuperJMXZ, so 3.5 gives 3.5. Unlike the DIBG and G calculators,
            // its post-set list starts with LanBanCalculatorJzxs and leaves out
            // RevitNullCalculator.
            return With.Options(c)
                .Property("JMXZ").Assign()
                .Fill("LLX").Coefficients(1.000000*c.TopProtrusion).Get(out var _PropertyName1)
                .Fill("LanBanWaiX").Coefficients(2.000000*(c.Z.ZGD) + 2.000000*(c.Z.XKD) + 2.000000*(c.Z.XGD) + (-1.000000*(c.Z.NGC)) + 1.000000*c.BottomProtrusion_Deduct + 1.000000*c._TopJoin).Get(out var _PropertyName2)
                .Fill("LanBanNeiX").Coefficients((c.Z.ZGD) + 2.000000*(c.Z.XKD) + 2.000000*(c.Z.XGD) + (-1.000000*(c.Z.NGC)) + 1.000000*c.BottomProtrusion_Deduct + 1.000000*c._TopJoin).Get(out var _PropertyName3)
                .Fill("HDMJ").Coefficients(1.000000*(-c.QiTaMjLsHylqZ) + 1.000000*c.JZMJBasedOnRoom).Get(out var _PropertyName4)
                .Fill("DXMJ").Coefficients(0.868400*c.QiTaMjLsHylqZ).Get(out var _PropertyName5)
                .Fill("JMXZ").Coefficients(1.000000*c._SuperJMXZ).PostSet("PostSet_Jmxz", "LanBanCalculatorJzxs", "LanBanWaiAreaCalculator", "LanBanNeiAreaCalculator");
                                
		}
	}
}
