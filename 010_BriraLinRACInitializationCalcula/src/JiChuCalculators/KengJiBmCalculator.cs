/*
 * Computes the starting value registered through ComponentExport as an IInitializationCalculator
 * for ComponentType.KengJi under "Bm", and NonShared gives each request its own instance.
 * Calculate reads the shape code ZC. Shapes starting with "R" are then checked on ZW, and shapes
 * starting with "C" on ZD. Only when that size is an exact multiple of 300 is DJ1 consulted, and
 * even then KD wins unless KD's text is "0". Every other path returns KD.
 */
using System;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.KengJi, "Bm")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class KengJiBmCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
			object shapeValue;
			// Convert.ToString turns a null ZC into an empty string, so both StartsWith tests fail
			// and the method falls through to KD instead of throwing.
			shapeValue = c.GetValue("ZC", true);
			string shape;
			shape = Convert.ToString(shapeValue);
			object zwValue;
			zwValue = c.GetValue("ZW", true);
			string zwText;
			// A null ZW leaves the text null. Convert.ToInt32 accepts only integer text, so
			// "450.5" throws.
			zwText = zwValue == null ? null : zwValue.ToString();
			object zdValue;
			zdValue = c.GetValue("ZD", true);
			if (shape.StartsWith("R") && zwText != null)
			{
				int zw;
				zw = Convert.ToInt32(zwText);
				// ZW 600 enters the branch because 600 % 300 is 0, and so do 0 and -300. ZW 450
				// leaves 150, so it falls through to the C test and then to KD.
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
						// This path and the final fallback unbox KD directly, so they need KD held
						// as a boxed double, unlike the later text parse.
						defaultWidth = (double)c.GetValue("KD", true);
						return new DoubleResult(defaultWidth);
					}
					string levelText;
					levelText = Convert.ToString(levelValue);
					double level;
					// Each '-' is replaced by the first character, so text that begins with '-' is
					// unchanged and parses as a negative level.
					level = Convert.ToDouble(levelText.Replace('-', levelText[0]));
					double amount;
					amount = level;
					// KD replaces the level whenever its text is not exactly "0". So KD 500 gives
					// 500, while KD 0 with DJ1 -1.2 gives -1.2.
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
				// Convert.ToInt32 on a numeric ZD rounds to the nearest integer, so a double 600.4
				// becomes 600 and passes the test. A string ZD must be integer text.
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
			// Reached when the shape matches neither prefix, the size value is null, or it is not
			// a multiple of 300.
			result = (double)c.GetValue("KD", true);
			return new DoubleResult(result);
		}
	}
}
