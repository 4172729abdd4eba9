/*
 * Writes a stair's step height and its two style texts, then an Area from the rise-to-width factor
 * and a Length read back from that Area. The rise is the top constraint's elevation minus a base.
 * That base comes from the base level, then the "亮台阶" child, then zero, each later source
 * overriding the earlier one. Every write goes through the setter installed from
 * CashSetPropertyValue.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.SLouti, "TZ")]
    public class LouTiTzCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            c.SetPropertyValue = CashSetPropertyValue(c);

            V3_Stair_ADW_A f = CloudSolidElement.GetFirstSolidByValueTypeNum(c.Element, ValueTypeNum.V3_Stair_ADW_A) as V3_Stair_ADW_A;
            if (f == null)
                return c.EmptyResult;
            string Sttz = f.GetPropertyValue(V3_Stair_ADW_A.enumSttz.Sttz) as string;

            string Stbztc = f.GetPropertyValue(V3_Stair_ADW_A.enumStbztc.Stbztc) as string;
            // Platform kind is 1 for "单向休息平台", 2 for "双向休息平台", and 0 otherwise; only kind 1
            // changes k below.
            int platformKind = Stbztc == "单向休息平台" ? 1 : (Stbztc == "双向休息平台" ? 2 : 0);
            double width = f.GetPropertyValue(V3_Stair_ADW_A.enumSw.Sw);
            double td = c.BaseServices.RetDocSrv.GetElement(c.GetElementPropertyValue(f,
                (int)V3_Stair_ADW_A.enumTopConstraint.TopConstraint) as string).GetPropertyValue("Elevation");

            BriraLin.RvtWrapper.Core.DB.IElement fi = c.BaseServices.RetDocSrv.GetElement(c.GetElementPropertyValue(f,
                (int)V3_Stair_ADW_A.enumBaseConstraint.BaseConstraint) as string);
            double bd = fi.GetPropertyValue("Elevation");
            // The last child of the base element whose subtype is "亮台阶" supplies property 0. With
            // no such child, Height is written as 0.
            BriraLin.RvtWrapper.Core.DB.IElement ti = fi.GetIndependentHostChildren().LastOrDefault(child => child.GetSubType() == "亮台阶");
            double height=0;
            if (ti != null)
                height = ti.GetPropertyValue(0);
            

            c.SetPropertyValue("Height", height);
            c.SetPropertyValue("Shape", Sttz);
            c.SetPropertyValue("Shape1", Stbztc);

            // Base starts as the base element's elevation and is replaced by height / 1000 when
            // the child exists. It is forced to 0 when the top element's ID1 is "-1", which
            // overrides both.
            double baseHeight = bd;
            if (ti != null)
                baseHeight = height / 1000.0;

            string top=c.BaseServices.RetDocSrv.GetElement(c.GetElementPropertyValue(f,
                (int)V3_Stair_ADW_A.enumTopConstraint.TopConstraint) as string).GetPropertyValue("ID1");
            if (top == "-1")
                baseHeight = 0;

            // The * 1000 / 1000.0 pair cancels, leaving rise in the elevation's own units. Top
            // 3.0, base 0 and width 1200 give k 2.5 and result ≈ 0.3599 * 1.2 ≈ 0.432.
            double rise = (td - baseHeight) * 1000 / 1000.0;
            double widthInMetres = width / 1000.0;
            double k = (rise / widthInMetres) * (platformKind == 1 ? 1.5 : 1);
            double result = ((1 + Math.Sqrt(1 + 4 * k * k)) / k - 1) / 4 * widthInMetres;
            InterResult ir = c.SetPropertyValue("Area", result);
            // Area is parsed from the result's text, so Length uses the value the result reports
            // rather than the local result. double.Parse throws a FormatException if that text is
            // not a number.
            double area = double.Parse(ir.ValueReflectWithoutType);
            // Width is still the raw property value here, so Length is the square root of Area
            // plus width squared. Only the Length write's result is returned.
            ir = c.SetPropertyValue("Length",Math.Sqrt(area+ Math.Pow(width,2)));
            return ir;
        }
    }
}
