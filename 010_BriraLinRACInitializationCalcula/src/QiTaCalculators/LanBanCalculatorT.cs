/*
 * Computes the T space property. After the five shared fills, T takes the _C12 option, as the L
 * calculator does, and goes to PostSet_T with a list that includes LYDB.LSBTJ and LYDB.LSBMTJ. The
 * class is exported under ComponentType.SPACE with the key T, and NonShared creation gives each
 * import a new instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
	/// <summary>
	/// 空间->其他->梯
	/// </summary>
	[ComponentExport(typeof(IInitializationCalculator), ComponentType.SPACE, "T")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class LanBanCalculatorT : BaseCalculator, IInitializationCalculator
	{
		/// <summary>
		/// Reads only the option values in c.
		/// </summary>
		public InterResult Calculate(CalculatorOptions c)
		{
            // T is one times _C12, so a _C12 of 12 yields 12. LLX likewise copies TopProtrusion
            // unchanged, so a TopProtrusion of 0 gives an LLX of 0.
            return With.Options(c)
                .Property("T").Assign()
                .Fill("LLX").Coefficients(1.000000*c.TopProtrusion).Get(out var _PropertyName1)
                .Fill("LanBanWaiX").Coefficients(2.000000*(c.Z.ZGD) + 2.000000*(c.Z.XKD) + 2.000000*(c.Z.XGD) + (-1.000000*(c.Z.NGC)) + 1.000000*c.BottomProtrusion_Deduct + 1.000000*c._TopJoin).Get(out var _PropertyName2)
                .Fill("LanBanNeiX").Coefficients((c.Z.ZGD) + 2.000000*(c.Z.XKD) + 2.000000*(c.Z.XGD) + (-1.000000*(c.Z.NGC)) + 1.000000*c.BottomProtrusion_Deduct + 1.000000*c._TopJoin).Get(out var _PropertyName3)
                .Fill("HDMJ").Coefficients(1.000000*(-c.QiTaMjLsHylqZ) + 1.000000*c.JZMJBasedOnRoom).Get(out var _PropertyName4)
                .Fill("DXMJ").Coefficients(0.868400*c.QiTaMjLsHylqZ).Get(out var _PropertyName5)
                .Fill("T").Coefficients(1.000000*c._C12).PostSet("PostSet_T", "RevitNullCalculator", "LYDB.LSBTJ", "LYDB.LSBMTJ", "LanBanCalculatorG", "LanBanWaiAreaCalculator", "LanBanNeiAreaCalculator");
            
		}
	}
}
