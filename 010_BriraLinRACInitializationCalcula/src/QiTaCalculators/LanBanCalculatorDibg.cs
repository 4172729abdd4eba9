/*
 * Computes the initialization values of the DIBG space property. A fluent chain first fills five
 * quantities from the calculator options, the same five as in the sibling calculators, and then
 * hands DIBG to the PostSet_DiBGD step together with a list of calculator names. The export
 * attributes bind the class to IInitializationCalculator under ComponentType.SPACE and the key
 * DIBG, which is also the property name used in the chain. NonShared creation gives each import
 * its own instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
	/// <summary>
	/// 空间->其他->底部管高度
	/// </summary>
	[ComponentExport(typeof(IInitializationCalculator), ComponentType.SPACE, "DIBG")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class LanBanCalculatorDibg:BaseCalculator, IInitializationCalculator
	{
		/// <summary>
		/// The result is built only from values read from c.
		/// </summary>
		public InterResult Calculate(CalculatorOptions c)
		{
            // Example with ZGD 1, XKD 2, XGD 3, NGC 4 and both protrusion terms 0: LanBanWaiX is
            // 2+4+6-4 = 8, and LanBanNeiX is 1+4+6-4 = 7, because the inner line counts ZGD once
            // instead of twice. DIBG itself gets no coefficient, only the post-set list.
            return With.Options(c)
                .Property("DIBG").Assign()
                .Fill("LLX").Coefficients(1.000000*c.TopProtrusion).Get(out var _PropertyName1)
                .Fill("LanBanWaiX").Coefficients(2.000000*(c.Z.ZGD) + 2.000000*(c.Z.XKD) + 2.000000*(c.Z.XGD) + (-1.000000*(c.Z.NGC)) + 1.000000*c.BottomProtrusion_Deduct + 1.000000*c._TopJoin).Get(out var _PropertyName2)
                .Fill("LanBanNeiX").Coefficients((c.Z.ZGD) + 2.000000*(c.Z.XKD) + 2.000000*(c.Z.XGD) + (-1.000000*(c.Z.NGC)) + 1.000000*c.BottomProtrusion_Deduct + 1.000000*c._TopJoin).Get(out var _PropertyName3)
                .Fill("HDMJ").Coefficients(1.000000*(-c.QiTaMjLsHylqZ) + 1.000000*c.JZMJBasedOnRoom).Get(out var _PropertyName4)
                .Fill("DXMJ").Coefficients(0.868400*c.QiTaMjLsHylqZ).Get(out var _PropertyName5)
                .Fill("DIBG").PostSet("PostSet_DiBGD", "RevitNullCalculator", "LanBanCalculatorL", "LanBanWaiAreaCalculator", "LanBanNeiAreaCalculator");
                
        }
	}
}
