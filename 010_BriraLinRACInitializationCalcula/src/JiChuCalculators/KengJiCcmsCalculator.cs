/*
 * Produces the starting value registered through ComponentExport for ComponentType.KengJi under
 * "CCMS", as a fresh NonShared instance per request. The shape code ZC picks which size to test:
 * ZW for codes starting with "R", or ZD for codes starting with "C". A size divisible by 300
 * brings in DJ1 as a possible result, though KD still replaces it unless KD's text is "0". All
 * remaining cases return KD unchanged.
 */
using System;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.KengJi, "CCMS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class KengJiCcmsCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
			object shapeValue;
			// A null ZC becomes an empty string through Convert.ToString, which matches neither
			// prefix and leads straight to the KD fallback.
			shapeValue = c.GetValue("ZC", true);
			string shape;
			shape = Convert.ToString(shapeValue);
			object zwValue;
			zwValue = c.GetValue("ZW", true);
			string zwText;
			// ZW may be missing, which leaves the text null. Integer text is needed for Convert.ToInt32.
			zwText = zwValue == null ? null : zwValue.ToString();
			object zdValue;
			zdValue = c.GetValue("ZD", true);
			if (shape.StartsWith("R") && zwText != null)
			{
				int zw;
				zw = Convert.ToInt32(zwText);
				// Zero and negative multiples pass as well. For example, -300 % 300 is 0, while
				// 450 gives 150 and skips the branch.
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
						// An empty or DBNull DJ1 short-circuits to KD. This unboxing cast needs KD
						// stored as a double, not as text or an integer.
						defaultWidth = (double)c.GetValue("KD", true);
						return new DoubleResult(defaultWidth);
					}
					string levelText;
					levelText = Convert.ToString(levelValue);
					double level;
					// The minus sign is swapped for the first character of the text. A value such
					// as "-2.5" starts with '-', so it stays "-2.5".
					level = Convert.ToDouble(levelText.Replace('-', levelText[0]));
					double amount;
					amount = level;
					// Convert.ToString yields the text compared here. KD 800 gives 800, and only
					// KD "0" lets the DJ1 level through.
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
				// A numeric ZD is rounded by Convert.ToInt32, so 599.6 becomes 600 and counts as a
				// multiple. A text ZD with decimals fails to parse.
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
			// Shapes outside both prefixes, a missing size, or a size not divisible by 300 end
			// here with KD.
			result = (double)c.GetValue("KD", true);
			return new DoubleResult(result);
		}
	}
}
