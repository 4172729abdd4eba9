/*
 * Exports the BAN deduction calculator keyed "DKZV"; its GetDeductComponents override only returns
 * the base class's list, so it behaves as BaseDeductionCalculator with NonShared creation.
 */
using System.Collections.Generic;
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
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.BAN, "DKZV")]
	public class BanDeductorDkzv : BaseDeductionCalculator, IDeductionCalculator
	{
		public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
		{
			return base.GetDeductComponents(i);
		}
	}
}
