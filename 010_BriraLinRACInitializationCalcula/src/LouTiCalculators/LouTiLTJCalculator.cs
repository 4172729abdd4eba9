/*
 * Turns the first V3_Stair_ADW_A solid of the element into four properties: Width taken directly,
 * two shape labels rewritten from its LTPJ and LTSC texts, and Area as half the width squared.
 * Only the result of the last write is returned.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ValueTypes;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.InitializationCalculators.LouTiCalculators
{/// <summary>
 /// 楼梯图层LTJ部件计算器
 /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.SLouti, "LTJ")]
    public class LouTiLtjCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // Installs the setter from CashSetPropertyValue before any write, so every
            // SetPropertyValue call below goes through it.
            c.SetPropertyValue = CashSetPropertyValue(c);

            V3_Stair_ADW_A f = CloudSolidElement.GetFirstSolidByValueTypeNum(c.Element, ValueTypeNum.V3_Stair_ADW_A) as V3_Stair_ADW_A;
            if (f == null)
                return c.EmptyResult;
            string ltpj = c.GetElementPropertyValue(f, (int)V12_Stair_ADW_A.enumLTPJ.LTPJ) as string;
            string ltsc = c.GetElementPropertyValue(f, (int)V12_Stair_ADW_A.enumLTSC.LTSC) as string;
            double width = c.GetElementPropertyValue(f, (int)V12_Stair_ADW_A.enumSw.Sw);
            // Null concatenates as an empty string, so a missing LTPJ yields just "梳齿".
            ltpj = ltpj == "中间" ? "中位梳齿" : ltpj + "梳齿";
            // Any LTSC other than "右侧" or "左侧", including null, maps to "两侧板".
            ltsc = ltsc == "右侧" ? "右侧板" : (ltsc == "左侧" ? "左侧板" : "两侧板");

            c.SetPropertyValue("Width", width);

            c.SetPropertyValue("Shape", ltpj);
            c.SetPropertyValue("Shape1", ltsc);
            // Width 1200 gives Area 1200 * 1200 / 2 = 720000.
            return c.SetPropertyValue("Area", width * width / 2);
        }
    }
}
