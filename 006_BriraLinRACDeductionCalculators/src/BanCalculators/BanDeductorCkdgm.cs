/*
 * Exports a BAN deduction calculator keyed "CKDGM" that adds no members, so all its behaviour
 * comes from BaseDeductionCalculator, and NonShared creation gives each import a new instance.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;


namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.BAN, "CKDGM")]
	public class BanDeductorCkdgm : BaseDeductionCalculator, IDeductionCalculator
	{
	}
}
