/*
 * Fills a TranslateProperty for an element exported under Color with key TB. It writes the raw
 * bar-diameter parameter as GJZJ and derives gujinjuli from the bar-spacing parameter. It then
 * hands two geometry lambdas, both reading that captured value, to
 * DuJiChengTaiUtil.GetParValueFactory: one for the JS count and one for JJ. DGL, the DZDJ value,
 * SetJfl, SetDGJS and finally the common DuJi setup complete the same object.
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
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Color, "TB")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanTbAdaptor : JiChuCommonAdapter, IRevitPropertyAdapter
    {
              public Core.DB.Property.TranslateProperty GetComponentProp(IElement f) {
            Core.DB.Property.TranslateProperty prop = new Core.DB.Property.TranslateProperty { Translator = base.PropTranslator };
                
            //获取默认类型编号
            //钢筋类型获取默认值
            SetStringValue (prop, GetRevitPropertyValue (f, BuiltInParameter.REBAR_ELEM_BAR_DIAMETER), "GJZJ");
            
            // Computed the same way as in FaBanJdgAdaptor: the sum of the numbers from the
            // REBAR_ELEM_BAR_SPACING text plus the first number in it. Both lambdas below capture
            // this value, so it has to be assigned first.
            double gujinjuli = DuCommonUtils.GetNumberWithInterval (GetRevitPropertyValue (f, BuiltInParameter.REBAR_ELEM_BAR_SPACING), "G", "", ";").Sum () +
                        DuCommonUtils.GetFirstNumberOfString (GetRevitPropertyValue (f, BuiltInParameter.REBAR_ELEM_BAR_SPACING));
                    
            //分布钢筋数量
            SetStringValue (prop, DuJiChengTaiUtil.GetParValueFactory (f.GetGeometryElement (), (geo) =>
            {
                
                          // Candidates are tried in order, and the first int or double wins. A
                          // double with a fraction is rounded half up, so 7.5 gives "8", while a
                          // whole double prints as "7". Null or non-numeric values pass to the
                          // next candidate.
                          Object t = DuJiChengTaiUtil.GetParValueByNameList (geo, "钢筋个数");
                          Object t1 = DuJiChengTaiUtil.GetParValueByNameList (geo, "筋个数");
                          Object t2 = DuJiChengTaiUtil.GetParValueByNameList (geo, "筋数");
                if(!(t==null)){//判断是否为数字类型
                          
                    if (t is int) {
                        return t.ToString ();
                    }
                    if (t is double) {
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
                // Without a numeric candidate, a non-zero sum of REST_SPACING_ARRAY_NUMBER is
                // returned. A zero sum falls back to the geometry value divided by gujinjuli with
                // half-to-even rounding, so 900 / 200 = 4.5 gives "4". If gujinjuli is zero, the
                // result is an empty string.
                double num = DuCommonUtils.GetNumberWithInterval (GetRevitPropertyValue (f, BuiltInParameter.REST_SPACING_ARRAY_NUMBER), "G", "T", ";").Sum ();
                if (num.Equals (null) || num == 0 || num == null) {
                    
                    return (gujinjuli == 0.0 || gujinjuli.Equals (null)) ? "" : 
                        ((int )(Math.Round (DuJiChengTaiUtil.GetValueFromComponent (geo,"净长",true) /
                              gujinjuli)) + "").ToString ();//分布钢筋数量等于净长除以钢筋间距
                }
                          return num.ToString ();
                
            }), "JS");
        
            //单根长
            SetStringValue (prop, DuJiChengTaiUtil.GetDGCByCustomMethod ( (geo) =>
            {
                // The component value becomes text for GetDGCByCustomMethod. The result is stored
                // under DGL here, not under the DGZ key that FaBanJdgAdaptor uses.
                return DuJiChengTaiUtil.GetValueFromComponent (geo, "长") + "";
            }, null, f), "DGL");//钢筋净长，弯钩长

            //设置抗震等级
            SetStringValue (prop, DuZjBimPropertyUtils.GetKzdjValue (f), "DZDJ");
            
            //设置筋方量
            DuJiChengTaiUtil.SetJfl (prop, f);
                    
            //设置筋的间距
            Func<IGeometryElement , string> jjifun = ((geo) => {
                            // G142, G141, G118, G146 and G145 are tried in that order. The first
                            // non-zero value is returned after adding 0.5 and truncating, so 99.5
                            // gives "100". If all five are zero, the captured gujinjuli is
                            // returned as text.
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

                        });

            // GetParValueFactory gets the element's geometry and jjifun, and its return value is
            // stored under JJ.
            SetStringValue (prop, DuJiChengTaiUtil.GetParValueFactory (f.GetGeometryElement (), jjifun), "JJ");
                    
            //设置度阶数项
            DuJiChengTaiUtil.SetDGJS (prop, f);
            
            // The common DuJi setup is the final step, after every key above has been written.
            InterfaceUtils.SetUpPropertyForDuJiGujinCommon (prop, f);

            return prop;
        }
    }
}
