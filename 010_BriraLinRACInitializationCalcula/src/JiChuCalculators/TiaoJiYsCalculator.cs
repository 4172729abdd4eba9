/*
 * Computes, for ComponentType.BaseEF under "YS", the ratio YSCS / ZYTJ and returns it as text
 * built with the current culture.
 */
using System;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.BaseEF, "YS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoJiYsCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
			object yscsValue;
			yscsValue = c.GetValue("YSCS", true);
			object zytjValue;
			zytjValue = c.GetValue("ZYTJ", true);
			double yscs = Convert.ToDouble(yscsValue);
			double zytj = Convert.ToDouble(zytjValue);
			double ratio;
			// Double division does not throw. A ZYTJ of 0 gives infinity, or NaN when YSCS is also
			// 0. For example, 3 over 4 gives "0.75".
			ratio = yscs / zytj;
			string result;
			result = ratio.ToString();
			return new StringResult(result);
		}
	}
}
