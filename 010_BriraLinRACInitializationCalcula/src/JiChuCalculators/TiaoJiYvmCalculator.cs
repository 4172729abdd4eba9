/*
 * Computes, for ComponentType.BaseEF under "YVm", the same YSCS / ZYTJ ratio as a
 * culture-formatted string.
 */
using System;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.BaseEF, "YVm")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoJiYvmCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
			object zytjValue;
			zytjValue = c.GetValue("ZYTJ", true);
			object yscsValue;
			yscsValue = c.GetValue("YSCS", true);
			// Null inputs convert to 0.
			double yscs = Convert.ToDouble(yscsValue);
			double zytj = Convert.ToDouble(zytjValue);
			string result;
			// A zero ZYTJ yields infinity or NaN rather than an exception. For example, YSCS 9 and
			// ZYTJ 3 give "3".
			result = (yscs/zytj).ToString();
			return new StringResult(result);
		}
	}
}
