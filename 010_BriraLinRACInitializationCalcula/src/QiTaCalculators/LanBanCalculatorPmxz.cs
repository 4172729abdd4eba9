/*
 * Computes the PMXZ space property. After the five shared fills, PMXZ is set from _NotCheckMJForXJ
 * and sent to PostSet_Pmxz with the null calculator and the two deduction calculators. The class
 * is exported under ComponentType.SPACE with the key PMXZ, and each import gets its own instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
	/// <summary>
	/// 空间->其他->平面设置
	/// </summary>
	[ComponentExport(typeof(IInitializationCalculator), ComponentType.SPACE, "PMXZ")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanBanCalculatorPmxz:BaseCalculator,IInitializationCalculator
    {
		/// <summary>
		/// The result is built only from values read from c.
		/// </summary>
		public InterResult Calculate(CalculatorOptions c)
		{
            // PMXZ equals _NotCheckMJForXJ one to one. Unlike most of its siblings, its post-set
            // list names neither LanBanCalculatorG nor the two area calculators; only the two
            // deduction calculators follow RevitNullCalculator.
            return With.Options(c)
                .Property("PMXZ").Assign()
                .Fill("LLX").Coefficients(1.000000*c.TopProtrusion).Get(out var _PropertyName1)
                .Fill("LanBanWaiX").Coefficients(2.000000*(c.Z.ZGD) + 2.000000*(c.Z.XKD) + 2.000000*(c.Z.XGD) + (-1.000000*(c.Z.NGC)) + 1.000000*c.BottomProtrusion_Deduct + 1.000000*c._TopJoin).Get(out var _PropertyName2)
                .Fill("LanBanNeiX").Coefficients((c.Z.ZGD) + 2.000000*(c.Z.XKD) + 2.000000*(c.Z.XGD) + (-1.000000*(c.Z.NGC)) + 1.000000*c.BottomProtrusion_Deduct + 1.000000*c._TopJoin).Get(out var _PropertyName3)
                .Fill("HDMJ").Coefficients(1.000000*(-c.QiTaMjLsHylqZ) + 1.000000*c.JZMJBasedOnRoom).Get(out var _PropertyName4)
                .Fill("DXMJ").Coefficients(0.868400*c.QiTaMjLsHylqZ).Get(out var _PropertyName5)
                .Fill("PMXZ").Coefficients(1.000000*c._NotCheckMJForXJ).PostSet("PostSet_Pmxz", "RevitNullCalculator", "LanbanPmwqzmDeduction", "LanbanPmnqzmDeduction");
        
		}
    }
}
