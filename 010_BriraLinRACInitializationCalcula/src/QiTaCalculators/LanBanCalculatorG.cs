/*
 * Computes the initialization values of the G space property. It uses the same five fills as the
 * other calculators here, then passes G to the PostSet_Guan step with a list of calculator names.
 * The export attributes register it for ComponentType.SPACE under the key G, and NonShared
 * creation gives each import a fresh instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
	/// <summary>
	/// 空间->其他->管
	/// </summary>
	[ComponentExport(typeof(IInitializationCalculator), ComponentType.SPACE, "G")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class LanBanCalculatorG:BaseCalculator, IInitializationCalculator
	{
		/// <summary>
		/// The returned InterResult depends only on values taken from c.
		/// </summary>
		public InterResult Calculate(CalculatorOptions c)
		{
            // HDMJ is JZMJBasedOnRoom minus QiTaMjLsHylqZ, and DXMJ is 0.8684 times QiTaMjLsHylqZ,
            // so inputs of 100 and 10 give 90 and 8.684. G receives no coefficient of its own,
            // only the post-set list.
            return With.Options(c)
                .Property("G").Assign()
                .Fill("LLX").Coefficients(1.000000*c.TopProtrusion).Get(out var _PropertyName1)
                .Fill("LanBanWaiX").Coefficients(2.000000*(c.Z.ZGD) + 2.000000*(c.Z.XKD) + 2.000000*(c.Z.XGD) + (-1.000000*(c.Z.NGC)) + 1.000000*c.BottomProtrusion_Deduct + 1.000000*c._TopJoin).Get(out var _PropertyName2)
                .Fill("LanBanNeiX").Coefficients((c.Z.ZGD) + 2.000000*(c.Z.XKD) + 2.000000*(c.Z.XGD) + (-1.000000*(c.Z.NGC)) + 1.000000*c.BottomProtrusion_Deduct + 1.000000*c._TopJoin).Get(out var _PropertyName3)
                .Fill("HDMJ").Coefficients(1.000000*(-c.QiTaMjLsHylqZ) + 1.000000*c.JZMJBasedOnRoom).Get(out var _PropertyName4)
                .Fill("DXMJ").Coefficients(0.868400*c.QiTaMjLsHylqZ).Get(out var _PropertyName5)
                .Fill("G").PostSet("PostSet_Guan", "RevitNullCalculator", "LanBanCalculatorL", "LanBanWaiAreaCalculator", "LanBanNeiAreaCalculator");
                
        }
	}
}
