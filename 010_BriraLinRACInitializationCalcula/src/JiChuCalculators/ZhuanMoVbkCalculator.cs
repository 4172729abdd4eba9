/*
 * Computes a width times a length for ComponentType.Zhuanmo under "VBK". The width comes from ZW,
 * divided by ZJ for R, RS or RE, or is replaced by half of π times JJ for C, CE or CS. The length
 * is chosen in order from CD, then KD, then CZ minus 20, with each later source overriding the
 * earlier one when it is available.
 */
using System;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Zhuanmo, "VBK")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuanMoVbkCalculator : BaseCalculator, IInitializationCalculator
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
			// Shape codes are compared exactly, so unrecognised codes multiply the raw ZW.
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
				zw = 3.1415926535 * Convert.ToDouble(jjValue) / 2;
			}
			string czText;
			// A null CZ throws on ToString before any length is chosen.
			czText = c.GetValue("CZ", true).ToString();
			double length;
			// CD is converted outside the try, so an unconvertible CD still throws, whereas a bad
			// KD is ignored.
			length = Convert.ToDouble(c.GetValue("CD", true));
			try
			{
				double width;
				width = Convert.ToDouble(c.GetValue("KD", true));
				// A KD that converts overrides CD. When KD fails, the empty catch leaves CD as the
				// length.
				length = width;
			}
			catch
			{
			}
			if (czText != null)
			{
				double cz;
				cz = Convert.ToDouble(czText);
				// CZ text overrides both CD and KD. For example, CZ 320 gives a length of 300.
				length = cz - 20;
			}
			double result;
			// For shape C with JJ 200 and CZ 320 the result is about 314.159 × 300, or roughly
			// 94247.8.
			result = zw * length;
			return new DoubleResult(result);
		}
	}
}
