/*
 * Computes a product of a per-unit width and a height for ComponentType.Zhuanmo under "SBK". The
 * shape code SC decides the width. For R, RS or RE it is ZW divided by ZJ when ZJ is present. For
 * C, CE or CS it is half of π times JJ. Any other code keeps ZW as read. The height is CZ minus
 * 10, or KD when SC is empty.
 */
using System;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Zhuanmo, "SBK")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuanMoSbkCalculator : BaseCalculator, IInitializationCalculator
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
			// Matching is exact, so a code like "RX" or a lowercase "r" keeps the raw ZW.
			isRectangular = shape == "R" || shape == "RS" || shape == "RE";
			if (isRectangular)
			{
				object zjValue;
				zjValue = c.GetValue("ZJ", true);
				if (zjValue != null)
				{
					object zj;
					zj = c.GetValue("ZJ", true);
					// ZJ is read a second time here. A ZJ of 0 makes zw infinite rather than
					// throwing.
					zw /= Convert.ToDouble(zj);
				}
			}
			if (shape == "C" || shape == "CE" || shape == "CS")
			{
				object jjValue;
				jjValue = c.GetValue("JJ", true);
				// The circular branch discards ZW entirely. JJ 200 gives about 314.159.
				zw = 3.1415926535 * Convert.ToDouble(jjValue) / 2;
			}
			string czText;
			// ToString is called directly on the CZ value, so a null CZ throws here.
			czText = c.GetValue("CZ", true).ToString();
			if (czText != null)
			{
				double cz;
				cz = Convert.ToDouble(czText);
				object height;
				// The height is boxed as an object and unboxed at the multiplication, which works
				// because only doubles are stored in it.
				height = cz - 10;
				if (string.IsNullOrEmpty(shape))
				{
					cz = Convert.ToDouble(c.GetValue("KD", true));
					height = cz;
				}
				double result;
				// With shape R, ZW 1200, ZJ 2 and CZ 310, zw is 600 and height is 300, giving
				// 180000.
				result = zw*(double)height;
				return new DoubleResult(result);
			}
			return new DoubleResult(0);
		}
	}
}
