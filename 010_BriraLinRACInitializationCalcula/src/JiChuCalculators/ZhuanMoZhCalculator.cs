/*
 * Produces an amount for ComponentType.Zhuanmo under "ZH". It derives the width the same way as
 * the other Zhuanmo calculators: ZW, divided by ZJ for R, RS or RE, or half of π times JJ for C,
 * CE or CS. It also takes a length from CD, overridden by KD when KD converts. The
 * width-times-length product becomes the result only if the CZ text is null. Otherwise the result
 * is CZ minus 10.
 */
using System;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Zhuanmo, "ZH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuanMoZhCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
			object shapeValue;
			shapeValue = c.GetValue("SC", true);
			string shape;
			shape = Convert.ToString(shapeValue);
			object zwValue;
			zwValue = c.GetValue("ZW", true);
			double zw;
			zw = Convert.ToDouble(zwValue);
			bool isRectangular;
			// Only the exact codes R, RS and RE divide by ZJ. Other codes keep ZW.
			isRectangular = shape == "R" || shape == "RS" || shape == "RE";
			if (isRectangular)
			{
				object zjValue;
				zjValue = c.GetValue("ZJ", true);
				if (zjValue != null)
				{
					object zj;
					zj = c.GetValue("ZJ", true);
					zw /= Convert.ToDouble(zj);
				}
			}
			if (shape == "C" || shape == "CE" || shape == "CS")
			{
				object jjValue;
				jjValue = c.GetValue("JJ", true);
				// For circular shapes ZW is ignored, and JJ 100 gives about 157.08.
				zw = 3.1415926535 * Convert.ToDouble(jjValue) / 2;
			}
			string czText;
			// Calling ToString directly means a null CZ throws at this point.
			czText = c.GetValue("CZ", true).ToString();
			double length;
			length = Convert.ToDouble(c.GetValue("CD", true));
			try
			{
				double width;
				width = Convert.ToDouble(c.GetValue("KD", true));
				// When KD converts it replaces CD. When it throws, the empty catch keeps CD.
				length = width;
			}
			catch
			{
			}
			object amount;
			// Held as a boxed double so that the final cast can unbox it, whichever branch set it.
			amount = zw * length;
			if (czText != null)
			{
				double cz;
				cz = Convert.ToDouble(czText);
				// The product above is replaced here, so CZ 310 gives 300 regardless of width or
				// length.
				amount = cz - 10;
			}
			double result;
			// The unboxing cast succeeds because both assignments store a double.
			result = (double)amount;
			return new DoubleResult(result);
		}
	}
}
