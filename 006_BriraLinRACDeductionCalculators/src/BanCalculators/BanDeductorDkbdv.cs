/*
 * Exports five BAN deduction calculators. The DKBDV one runs the base deduction, feeds the result
 * value and every "체적" property value into Mathematics, and writes the returned value into each
 * "최소체적" property. The other four keep the base behaviour; three of them override
 * GetDeductComponents only to return the base list.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;


namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.BAN, "DKBDV")]
	public class BanDeductorDkbdv : BaseDeductionCalculator, IDeductionCalculator
	{
		/// <summary>
		/// After the base deduction runs, volume values are gathered after o.Value, and every "최소체적"
		/// property is set from Mathematics over the collected values.
		/// </summary>
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
		{
			IList<Property> tMinComs = new List<Property>();
			Property tMinCom;

			// The base deduction runs before o is read, so the values collected below are those
			// present after it.
			base.DedcutCompoent(i, o);
			IList<double> tValues = new List<double> { o.Value };

			foreach(Property tProperty in o.Properties)
			{
				if (tProperty.PropertyDefinition.Name == "체적")
				{
					// The volumes are gathered after the result's value; the cast requires the
					// property value to be a boxed double.
					if(tValues.Any())
						tValues.Add((double)tProperty.Value);
				}
				
				// Names are matched exactly; "최소체적" properties are only collected here and written
				// after the loop, once every volume has been gathered.
				if (tProperty.PropertyDefinition.Name == "최소체적")
					tMinComs.Add(tProperty);
			}

			// With no "체적" properties the list holds only o.Value. Example: o.Value 2.0 and one
			// "체적" of 3.0 pass [2.0, 3.0] to Mathematics, and its Value goes to each collected
			// property.
			tMinCom = Mathematics(tValues);
			foreach (Property tProperty in tMinComs)
				tProperty.Value = tMinCom.Value;
		}
	}


	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.BAN, "DKLV")]
	public class BanDeductorDklv : BaseDeductionCalculator, IDeductionCalculator
	{
	}


	/// <summary>
	/// Overrides GetDeductComponents only to return the base list, as DKQLV and DKYXV below also
	/// do.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.BAN, "DKQV")]
	public class BanDeductorDkqv : BaseDeductionCalculator, IDeductionCalculator
	{
		public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
		{
			return base.GetDeductComponents(i);
		}
	}


	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.BAN, "DKQLV")]
	public class BanDeductorDkqlv : BaseDeductionCalculator, IDeductionCalculator
	{
		public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
		{
			return base.GetDeductComponents(i);
		}
	}


	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.BAN, "DKYXV")]
	public class BanDeductorDkyxv : BaseDeductionCalculator, IDeductionCalculator
	{
		public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
		{
			return base.GetDeductComponents(i);
		}
	}
}
