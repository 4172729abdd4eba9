/*
 * Initialization calculator, exported under "VCG", that fills the XLZ and PBH totals of a
 * slab-system component. For versions 1.0.0, 1.0.1, 2.0 and 4.0 it calls ResetAllPropertyValue. It
 * then sums the XLZ and PBH values of category-50101 geometry across the components returned by
 * GetTargetIds and writes them under the keys in Crit. For 3.0 it passes each geometry element to
 * UpdateGeneralPropertyValue or ReduceAreaByObject by category. Any other version yields a
 * WarningResult with ErrorType.UnSupportVersion, the only non-null result among these calculators.
 */
using System;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.InitializationCalculators;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.SlabSystem, "VCG"),
    PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuVcgCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var prototypeInfo = c.PrototypeInfo;
            string currentVersion = prototypeInfo.Version;


            if (currentVersion == "1.0.0" || currentVersion == "1.0.1" || currentVersion == "2.0" || currentVersion == "4.0")  //当前版本是1.0.0、1.0.1、2.0或4.0
            {
                ResetAllPropertyValue(c.Component);
                try
                {
                    this.RawCode = "开始载重集批量计算，主件ID：" + c.Component.ID;
                    var ws = c.Component.Properties.Get("WS");
                    var bs = c.Component.Properties.Get("BS");
                    var l = c.Component.Properties.Get("L");
                    double sumxlz = 0, sumpbh = 0;
                    // If WS or BS is missing, the loop is skipped, but both sums, still zero, are
                    // written below.
                    if (ws.IsNotNull() && bs.IsNotNull())
                    {
                        int hs = 0;
                        bool isr = (bool)c.Component.Properties.Get("ISR");
                        // The count passed to GetTargetIds is 2 when ISR is true and 1 otherwise;
                        // ISR must be a boxed bool or the cast throws into the catch.
                        if (isr == true)//如果是肋形板 hs是荷载数量
                        {
                            hs = 2;
                        }
                        else//如果是普通板 hs是荷载数量
                        {
                            hs = 1;
                        }
                        this.RawCode = "ws:" + ws + ",bs:" + bs + ",isr" + isr + ",hs:" + hs;
                        var targetIds = this.GetTargetIds(c.Component, hs);
                        this.RawCode = "targetIds";
                        foreach (var id in targetIds)
                        {
                            this.RawCode = "targetIds.foreach:" + id;
                            var targetComp = c.ComponentProvider(id);
                            this.RawCode = "targetComp.Prototype.Id" + targetComp.Prototype.Id + ",targetComp.Prototype.GlobalID" + targetComp.Prototype.GlobalID;
                            foreach (var g in targetComp.GeometryElementsSummary)
                            {
                                this.RawCode = "Geometry.ID" + g.ID + ",Geometry.Color:" + g.Color;
                                if (g.CName == 50101)
                                {
                                    this.RawCode = "g.SuperECName" + g.SuperECName + ",g.Area" + g.Area;
                                    var xlz = g["XLZ"];
                                    var pbh = g["PBH"];
                                    this.RawCode = "xlz" + xlz + ",pbh" + pbh + ",xlz.IsNotNull()" + xlz.IsNotNull() + ",pbh.IsNotNull()" + pbh.IsNotNull();
                                    // An element counts only when both XLZ and PBH are present, so
                                    // the two sums always cover the same elements.
                                    if (xlz.IsNotNull() && pbh.IsNotNull())
                                    {
                                        sumxlz = sumxlz + (double)xlz;
                                        sumpbh = sumpbh + (double)pbh;
                                    }
                                }
                            }
                            this.RawCode = "退出 targetIds.foreach";
                        }
                        this.RawCode = "退出 targetIds";
                    }
                    this.RawCode = "加载引用变量写入实体，XLZ：" + sumxlz + "，PBH：" + sumpbh;
                    c.Properties.Set(this.Crit.XLZKey, sumxlz);
                    // PBH is stored at one thousandth of its sum while XLZ is stored unscaled,
                    // e.g. a PBH sum of 2500 becomes 2.5.
                    c.Properties.Set(this.Crit.PBHKey, sumpbh * 0.001);
                }
                catch (Exception e)
                {
                    // An exception can leave XLZKey and PBHKey unwritten, since both Set calls
                    // come last in the try.
                    this.RawCode = "Error:" + e.Message;
                    return null;
                }
                this.RawCode = "end ZhuVCGCalculator";
                return null;
            }
            else if (currentVersion == "3.0") 
            {

                // Dispatch on category: 50101 goes to UpdateGeneralPropertyValue, the five listed
                // categories go to ReduceAreaByObject, both with the XLZ and PBH keys, and any
                // other category is ignored.
                foreach (var sat in c.Component.GeometryElementsSummary)
                {
                    switch (sat.CName) //CATEGORYNAME
                    {
                        case 50101:
                            UpdateGeneralPropertyValue(c.Component, sat, "XLZ", "PBH");
                            break;
                        case 503121://门
                        case 33899713:
                        case 33899714:
                        case 33899715://楼板
                        case 50114:

                            // Categories in NoReduceCategoryIds are skipped even though they match
                            // a case label above.
                            if(!NoReduceCategoryIds.Contains(sat.CName))
                            {
                                ReduceAreaByObject(c.Component, sat, "XLZ", "PBH");
                            }
                            break;
                        default:
                            break;
                    }
                }

                return null;
            }
            else
            {
                return new WarningResult() { ErrorType = ErrorType.UnSupportVersion, Message = "不支持的原型版本" };
            }
        }
    }
}
