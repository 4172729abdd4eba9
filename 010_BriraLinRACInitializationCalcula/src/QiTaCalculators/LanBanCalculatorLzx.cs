/*
 * Computes the Lzx space property as a sum of five terms from the options, after the five shared
 * fills. Only the BanResult term is scaled, by Renewfunc applied to the input's BanResult, so that
 * factor decides how much the term contributes. The result goes to PostSet_LzxCount along with
 * deduction and area calculators. The class is exported under ComponentType.SPACE with the key
 * Lzx, with a new instance per import.
 */
using System.ComponentModel.Composition;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
	/// <summary>
	/// 空间->其他->旅馆星
	/// </summary>
	[ComponentExport(typeof(IInitializationCalculator), ComponentType.SPACE, "Lzx")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class LanBanCalculatorLzx : BaseCalculator, IInitializationCalculator
	{
		/// <summary>
		/// Reads the option values in c, plus c.input.BanResult for the Renewfunc factor.
		/// </summary>
		public InterResult Calculate(CalculatorOptions c)
		{
            // Example with LzxFhxTerm 1, LzxSzxReult 2, LzxThxReult 0, LzxWxReult 1 and BanResult
            // 3: a Renewfunc factor of 0 makes Lzx 4, and a factor of 1 makes it 7.
            return With.Options(c)
                .Property("Lzx").Assign()
                .Fill("LLX").Coefficients(1.000000*c.TopProtrusion).Get(out var _PropertyName1)
                .Fill("LanBanWaiX").Coefficients(2.000000*(c.Z.ZGD) + 2.000000*(c.Z.XKD) + 2.000000*(c.Z.XGD) + (-1.000000*(c.Z.NGC)) + 1.000000*c.BottomProtrusion_Deduct + 1.000000*c._TopJoin).Get(out var _PropertyName2)
                .Fill("LanBanNeiX").Coefficients((c.Z.ZGD) + 2.000000*(c.Z.XKD) + 2.000000*(c.Z.XGD) + (-1.000000*(c.Z.NGC)) + 1.000000*c.BottomProtrusion_Deduct + 1.000000*c._TopJoin).Get(out var _PropertyName3)
                .Fill("HDMJ").Coefficients(1.000000*(-c.QiTaMjLsHylqZ) + 1.000000*c.JZMJBasedOnRoom).Get(out var _PropertyName4)
                .Fill("DXMJ").Coefficients(0.868400*c.QiTaMjLsHylqZ).Get(out var _PropertyName5)
                .Fill("Lzx").Coefficients(1.000000*c.LzxFhxTerm + Renewfunc(c.input.BanResult)*c.BanResult + 1.000000*c.LzxSzxReult + 1.000000*c.LzxThxReult + 1.000000*c.LzxWxReult).PostSet("PostSet_LzxCount", "RevitNullCalculator", "LanbanPmnqzmDeduction", "LanbanPmwqzmDeduction", "LanBanCalculatorG", "LanBanWaiAreaCalculator", "LanBanNeiAreaCalculator");

		}
	}
}
