/*
 * Computes the L space property, plus a length LCD measured from the input walls, on top of the
 * five shared fills. L takes the _C12 option and then goes to PostSet_L with a list of calculator
 * names. The class is exported under ComponentType.SPACE with the key L, with one new instance per
 * import.
 */
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
	/// <summary>
	/// 空间->其他->梁
	/// </summary>
	[ComponentExport(typeof(IInitializationCalculator), ComponentType.SPACE, "L")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class LanBanCalculatorL:BaseCalculator,IInitializationCalculator
	{
		/// <summary>
		/// Besides the option values in c, this reads the wall list through the input of the
		/// custom-code delegate.
		/// </summary>
		public InterResult Calculate(CalculatorOptions c)
		{
            // LCD sums, for each wall in walllist, the length of its center line at that wall's
            // first level. Walls of length 4 and 6 give 10, and an empty list gives 0. Because of
            // First, every wall must have at least one level.
            return With.Options(c)
                .Property("L").Assign()
                .Fill("LLX").Coefficients(1.000000*c.TopProtrusion).Get(out var _PropertyName1)
                .Fill("LanBanWaiX").Coefficients(2.000000*(c.Z.ZGD) + 2.000000*(c.Z.XKD) + 2.000000*(c.Z.XGD) + (-1.000000*(c.Z.NGC)) + 1.000000*c.BottomProtrusion_Deduct + 1.000000*c._TopJoin).Get(out var _PropertyName2)
                .Fill("LanBanNeiX").Coefficients((c.Z.ZGD) + 2.000000*(c.Z.XKD) + 2.000000*(c.Z.XGD) + (-1.000000*(c.Z.NGC)) + 1.000000*c.BottomProtrusion_Deduct + 1.000000*c._TopJoin).Get(out var _PropertyName3)
                .Fill("HDMJ").Coefficients(1.000000*(-c.QiTaMjLsHylqZ) + 1.000000*c.JZMJBasedOnRoom).Get(out var _PropertyName4)
                .Fill("DXMJ").Coefficients(0.868400*c.QiTaMjLsHylqZ).Get(out var _PropertyName5)
                .Fill("LCD").CustomCode(o => o.input.walllist.Select(i => i.CenterLine(i.Levels.First())).Sum(j => j.Length)).Fill("L").Coefficients(1.000000*c._C12).PostSet("PostSet_L", "LDDucting_ChutouL", "LYDB.LSBMLCL", "LYDBLTJDDSMLCL", "LYDBLTJDDSMLCL", "LanBanCalculatorG", "LanBanWaiAreaCalculator", "LanBanNeiAreaCalculator");

		}
	}
}
