/*
 * Estimates a stair area in three steps. Height is the elevation difference between the top and
 * base constraint elements plus the last "亮台阶" child of the base. A length htg is then derived by
 * one of two formulas, chosen by the Stbztc platform kind. Finally Area is set to width * htg /
 * 1e6, and every write goes through the setter installed from CashSetPropertyValue.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ValueTypes;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.InitializationCalculators.LouTiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.SLouti, "TJMJ")]
    public class LouTiTjmjCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            c.SetPropertyValue = CashSetPropertyValue(c);
            V3_Stair_ADW_A f = CloudSolidElement.GetFirstSolidByValueTypeNum(c.Element, ValueTypeNum.V3_Stair_ADW_A) as V3_Stair_ADW_A;
            if (f == null)
                return c.EmptyResult;
            double width = c.GetElementPropertyValue(f, (int)V3_Stair_ADW_A.enumSw.Sw);
            string Stbztc = c.GetElementPropertyValue(f, (int)V3_Stair_ADW_A.enumStbztc.Stbztc);
            // Platform kind is 1 for "单向休息平台", 2 for "双向休息平台", and 0 for anything else, including
            // null.
            int platformKind = Stbztc == "单向休息平台" ? 1 : (Stbztc == "双向休息平台" ? 2 : 0);
            double td = c.BaseServices.RetDocSrv.GetElement(
                c.GetElementPropertyValue(f, (int)V3_Stair_ADW_A.enumTopConstraint.TopConstraint) as string).GetPropertyValue("Elevation");
            BriraLin.RvtWrapper.Core.DB.IElement fi = c.BaseServices.RetDocSrv.GetElement(c.GetElementPropertyValue(f,
                (int)V3_Stair_ADW_A.enumBaseConstraint.BaseConstraint) as string);
            double bd = fi.GetPropertyValue("Elevation");
            BriraLin.RvtWrapper.Core.DB.IElement ti = fi.GetIndependentHostChildren().LastOrDefault(child => child.GetSubType() == "亮台阶");
            double height = 0;
            if (ti != null)
                height = ti.GetPropertyValue(0);
            // Elevations are scaled by 1000 before the child's property 0 is added. Top 3.0, base
            // 0.0 and a child value of 150 give 3150; without that child the extra term is 0.
            height = (td - bd) * 1000 + height;
            c.SetPropertyValue("Height", height);
            double htg;
            if (platformKind == 0)
            {
                // k is the rise-to-width ratio: height 3000 and width 1200 give k 2.5 and result
                // ((1 + √26) / 2.5 - 1) / 4 * 1200 ≈ 431.9.
                double k = height / width;
                double result = ((1 + Math.Sqrt(1 + 4 * k * k)) / k - 1) / 4 * width;

                double h1 = Math.Pow(148, 2) - Math.Pow(300, 2);
                double h2 = Math.Pow(139, 2) - Math.Pow(295, 2);
                double value1 = new double[2]{Math.Sqrt(height*height*9),Math.Sqrt(height*height*9)-Math.Sqrt(h1 < 0 ? 38*38 : h1)-Math.Sqrt(h2 < 0 ? 13*13 : h2)-50}.Max();
                // With height 3000, value1 is 9000, so runlengthc is 6000 and sweeplength 12000.
                // That makes stairlength max(18690, 431.9, 12000) = 18690, htg 37380 and Area 1200
                // * 37380 / 1e6 ≈ 44.86.
                double runlengthc = value1 < 0 ? 0 : value1 / 3 * 2;
                double sweeplength = 2 * runlengthc;

                // The largest of three length estimates (mm) wins; htg stays in mm, like width.
                double stairlength = new double[]{ runlengthc * 3 + 190 + 500,result,sweeplength }.Max();
                htg = stairlength * 2;
            }
            else
            {
                double rise = height / 1000.0;
                double widthInMetres = width / 1000.0;
                // Platform kinds 1 and 2 work in metres. A one-way platform multiplies k by 1.5,
                // so 3.0 m over 1.2 m gives k 3.75, against 2.5 for a two-way platform.
                double k = (rise / widthInMetres) * (platformKind == 1 ? 1.5 : 1);
                // The same factor as in the first branch is multiplied here by widthInMetres
                // squared rather than by the width.
                htg = ((1 + Math.Sqrt(1 + 4 * k * k)) / k - 1) / 4 * widthInMetres*widthInMetres;
            }
            return c.SetPropertyValue("Area", width * htg/1000000);
        }
    }
}
