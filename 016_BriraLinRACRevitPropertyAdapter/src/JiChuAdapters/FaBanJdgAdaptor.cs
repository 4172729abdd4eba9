/*
 * Fills a TranslateProperty for an element exported under Color with key jDG. After SetGjsl,
 * SetDGJS and SetKs, it derives a fallback value, gujinjuli, from the element's bar-spacing
 * parameter. Two lambdas capture that value and are each passed to
 * DuJiChengTaiUtil.GetParValueFactory with the element's geometry: one gives JJ and the other
 * gives the JS count. SetJingxu, SetJfl, the name and specification text, SetGuigeInfo and the
 * hook length follow, and the common DuJi setup runs last on the same object.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.RevitPropertyAdapter.JiChuAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Color, "jDG")]
    public class FaBanJdgAdaptor : JiChuCommonAdapter, IRevitPropertyAdapter
    {
        public Core.DB.Property.TranslateProperty GetComponentProp(IElement f) {
            Core.DB.Property.TranslateProperty prop = new Core.DB.Property.TranslateProperty { Translator = base.PropTranslator };

            //设置钢筋数量
            DuJiChengTaiUtil.SetGjsl (prop, f);
            
            //设置度阶数项
            DuJiChengTaiUtil.SetDGJS (prop, f);
            
            //设置孔数
            DuJiChengTaiUtil.SetKs (prop, f);
            
            //设置单根重 
            //单根长
            SetStringValue (prop, DuJiChengTaiUtil.GetDGCByCustomMethod ( (geo) =>
            {
                // The concatenation turns the component value into text. GetDGCByCustomMethod
                // receives this lambda with a null second argument, and its result is stored under
                // DGZ.
                return DuJiChengTaiUtil.GetValueFromComponent (geo, "长") + "";
            }, null, f), "DGZ");//钢筋净长，弯钩长
            
            // gujinjuli is the sum of the numbers GetNumberWithInterval extracts from the
            // REBAR_ELEM_BAR_SPACING text, plus the first number GetFirstNumberOfString finds in
            // that same text. For example, a sum of 100 and a first number of 200 give 300. It
            // must be computed here, before both lambdas that capture it.
            double gujinjuli = DuCommonUtils.GetNumberWithInterval (GetRevitPropertyValue (f, BuiltInParameter.REBAR_ELEM_BAR_SPACING), "G", "", ";").Sum () +
                        DuCommonUtils.GetFirstNumberOfString (GetRevitPropertyValue (f, BuiltInParameter.REBAR_ELEM_BAR_SPACING));

             // Checks G142, G141, G118, G146 and G145 in that order and returns the first non-zero
             // value, rounded by adding 0.5 and truncating to int: 149.6 gives "150" and 149.4
             // gives "149". If all five are zero, gujinjuli is returned as text, e.g. "300".
             Func<IGeometryElement , String> gjjjun = (geo) => {
                            double result_jj = DuJiChengTaiUtil.GetValueFromComponent (geo, "G142", true);
                            if (result_jj != 0.0) {
                                return ((int )(result_jj + 0.5)).ToString ();
                            }
                            result_jj = DuJiChengTaiUtil.GetValueFromComponent (geo, "G141", true);
                            if (result_jj != 0.0) {
                                return ((int )(result_jj + 0.5)).ToString ();
                            }
                            result_jj = DuJiChengTaiUtil.GetValueFromComponent (geo, "G118", true);
                            if (result_jj != 0.0) {
                                return ((int )(result_jj + 0.5)).ToString ();
                            }
                            result_jj = DuJiChengTaiUtil.GetValueFromComponent (geo, "G146", true);
                            if (result_jj != 0.0) {
                                return ((int )(result_jj + 0.5)).ToString ();
                            }
                            result_jj = DuJiChengTaiUtil.GetValueFromComponent (geo, "G145", true);
                            if (result_jj != 0.0) {
                                return ((int )(result_jj + 0.5)).ToString ();
                            }
            
                            return gujinjuli + "";

                        };
            
            //设置剪筋距离
            SetStringValue (prop, DuJiChengTaiUtil.GetParValueFactory (f.GetGeometryElement (), gjjjun), "JJ");
            
            //分布钢筋数量个数之和
            SetStringValue (prop, DuJiChengTaiUtil.GetParValueFactory (f.GetGeometryElement (), (geo) =>
            {
                
                          // All three candidates are read up front and then checked in order. The
                          // first one that is an int or a double decides the result. A null value,
                          // or a value of any other type, passes on to the next candidate.
                          Object t = DuJiChengTaiUtil.GetParValueByNameList (geo, "钢筋个数");
                          Object t1 = DuJiChengTaiUtil.GetParValueByNameList (geo, "筋个数");
                          Object t2 = DuJiChengTaiUtil.GetParValueByNameList (geo, "筋数");
                if(!(t==null)){//判断是否为数字类型
                          
                    if (t is int) {
                        return t.ToString ();
                    }
                    if (t is double) {
                        // A double with a fraction is rounded half up, so 12.5 gives "13". A whole
                        // double such as 12.0 goes through ToString and prints "12".
                        if (!((double ) t).Equals ((int )(double ) t)) {
                            return ((int )((double )t+0.5)).ToString ();
                        }
                        return t.ToString ();
                    }
                          
                          }
                if(!(t1==null)){//判断是否为数字类型
                    if (t1 is int) {
                        return t1.ToString ();
                    }
                    if (t1 is double) {
                        if (!((double)t1).Equals ((int )(double )t1)) {
                            return ((int )((double )t1+0.5)).ToString ();
                        }
                        return t1.ToString ();
                    }
                          
                          }
                if(!(t2==null)){//判断是否为数字类型
                    if (t2 is int) {
                        return  t2.ToString ();
                    }
                    if (t2 is double) {
                        if (!((double)t2).Equals ((int )(double )t2)) {
                            return ((int )( (double )t2+0.5)).ToString ();
                        }
                        return t2.ToString ();
                    }
                          
                    }
                // If no candidate is numeric, the count comes from summing the numbers in the
                // REST_SPACING_ARRAY_NUMBER text, and a non-zero sum is returned as is.
                double num = DuCommonUtils.GetNumberWithInterval (GetRevitPropertyValue (f, BuiltInParameter.REST_SPACING_ARRAY_NUMBER), "G", "T", ";").Sum ();
                if (num.Equals (null) || num == 0 || num == null) {
                    // A zero sum falls back to the geometry value from GetValueFromComponent
                    // divided by gujinjuli, rounded by Math.Round, which sends halves to even:
                    // 3000 / 200 gives "15", and 500 / 200 = 2.5 gives "2". A zero gujinjuli
                    // returns an empty string instead.
                    return (gujinjuli == 0.0 || gujinjuli.Equals (null)) ? "" : 
                        ((int )(Math.Round (DuJiChengTaiUtil.GetValueFromComponent (geo,"净长",true) /
                              gujinjuli)) + "").ToString ();//分布钢筋数量等于净长除以钢筋间距
                }
                          return num.ToString ();
                
            }), "JS");
            
            //设置径须变化（对于直径会变化的，取直径变化少的
            DuJiChengTaiUtil.SetJingxu (prop, f);
            
            //设置筋方量
            DuJiChengTaiUtil.SetJfl (prop, f);
            
            //设置构件名称
            SetStringValue (prop, InterfaceUtils.ZLDDuJi + InterfaceUtils.BGDuJiConfigInfoRet.Keys.FirstOrDefault<String> (), "GJMC");

			//设置规格
			SetStringValue (prop, InterfaceUtils.ZLDDuJi + InterfaceUtils.BGDuJiConfigInfoRet.Keys.FirstOrDefault<String> (), "GG");

            //获取规格
            DuJiChengTaiUtil.SetGuigeInfo(prop, f);

			//设置弯钩长
            SetStringValue (prop, DuJiCommonUtil.SetWangGouChang (f), "WGC");

            // The common DuJi setup runs after every adapter-specific key has been written.
            InterfaceUtils.SetUpPropertyForDuJiGujinCommon (prop, f);
                    
                    return prop;
        }
    }
}
