/*
 * Supplies the starting value registered through ComponentExport for ComponentType.KengJi under
 * "Hm", created anew for each request because of NonShared. The logic depends on the prefix of the
 * shape code ZC. For "R" shapes ZW is tested, and for "C" shapes ZD is tested, each against
 * divisibility by 300. In that case DJ1 becomes the answer only if KD's text is "0". Otherwise KD
 * is returned, and it is also the result in every other case.
 */
using System;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.KengJi, "Hm")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class KengJiHmCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
			object shapeValue;
			// Convert.ToString maps a null ZC to an empty string, so no prefix matches and KD is
			// returned.
			shapeValue = c.GetValue("ZC", true);
			string shape;
			shape = Convert.ToString(shapeValue);
			object zwValue;
			zwValue = c.GetValue("ZW", true);
			string zwText;
			// A null ZW leaves the text null. Convert.ToInt32 below accepts only integer
			// text, so "450.5" throws.
			zwText = zwValue == null ? null : zwValue.ToString();
			object zdValue;
			zdValue = c.GetValue("ZD", true);
			if (shape.StartsWith("R") && zwText != null)
			{
				int zw;
				zw = Convert.ToInt32(zwText);
				// The size must divide evenly by 300. For example, 900 qualifies, while 1000
				// leaves 100 and drops to the C test.
				if (zw % 300 == 0)
				{
					object widthValue;
					widthValue = c.GetValue("KD", true);
					string widthText;
					widthText = Convert.ToString(widthValue);
					object levelValue;
					levelValue = c.GetValue("DJ1", true);
					if (levelValue == DBNull.Value || levelValue == null || levelValue.ToString() == string.Empty)
					{
						double defaultWidth;
						// When DJ1 is null, DBNull or empty text, KD is returned through an
						// unboxing cast that requires a boxed double.
						defaultWidth = (double)c.GetValue("KD", true);
						return new DoubleResult(defaultWidth);
					}
					string levelText;
					levelText = Convert.ToString(levelValue);
					double level;
					// Replacing '-' with the leading character leaves text that already starts
					// with '-' as it is, so "-0.8" parses to -0.8.
					level = Convert.ToDouble(levelText.Replace('-', levelText[0]));
					double amount;
					amount = level;
					// With KD 600 the result is 600. With KD 0 and DJ1 1.5 the result is the
					// level, 1.5.
					if (widthText != null && widthText != "0")
					{
						if (widthText != null)
						{
							double width;
							width = Convert.ToDouble(widthText);
							amount = width;
						}
					}
					double computed;
					computed = amount;
					return new DoubleResult(computed);
				}
			}
			if (shape.StartsWith("C") && zdValue != null)
			{
				int zd;
				// Convert.ToInt32 rounds a numeric ZD, so 300.2 becomes 300. String input needs
				// integer form.
				zd = Convert.ToInt32(zdValue);
				if (zd % 300 == 0)
				{
					object widthValue = c.GetValue("KD", true);
					string widthText;
					widthText = Convert.ToString(widthValue);
					object levelValue;
					levelValue = c.GetValue("DJ1", true);
					if (levelValue == DBNull.Value || levelValue == null || levelValue.ToString() == string.Empty)
					{
						double defaultWidth;
						defaultWidth = (double)c.GetValue("KD", true);
						return new DoubleResult(defaultWidth);
					}
					string levelText;
					levelText = Convert.ToString(levelValue);
					double level;
					level = Convert.ToDouble(levelText.Replace('-', levelText[0]));
					double amount = level;
					if (widthText != null && widthText != "0")
					{
						if (widthText != null)
						{
							double width;
							width = Convert.ToDouble(widthText);
							amount = width;
						}
					}
					double computed;
					computed = amount;
					return new DoubleResult(computed);
				}
			}
			double result;
			// The fallback covers a non-matching shape, a null size, and sizes that are not
			// multiples of 300.
			result = (double)c.GetValue("KD", true);
			return new DoubleResult(result);
		}
	}
}
