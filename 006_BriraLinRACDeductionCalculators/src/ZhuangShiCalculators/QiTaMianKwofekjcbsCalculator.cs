/*
 * Exposes a deduction calculator for MOULD components under the key KWOFEKJCBS that keeps the
 * BaseZhuangShiDeductionCalculator behaviour except for finding components to deduct, which this
 * type replaces with an empty answer.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
	/// <summary>
	/// NonShared gives each import its own instance, so the override below is served by a fresh
	/// object per consumer.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.MOULD, "KWOFEKJCBS")]//饰面层
	[System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
	public class QiTaMianKwofekjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
	{

		/// <summary>
		/// Ignores the options entirely and overrides the inherited lookup, so no model instance is
		/// ever reported as deductible for this key.
		/// </summary>
		public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
		{
			// Callers get null instead of an empty list, so consuming code has to handle null
			// before iterating the result.
			return null;
		}
 
	}
}
