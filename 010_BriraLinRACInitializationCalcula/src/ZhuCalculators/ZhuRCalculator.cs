/*
 * Initialization calculator, exported under "R", that derives the ZC elevation of a slab-system
 * component. After a version-specific pre-step, the main body calls ResetAllPropertyValue and
 * UpdateRef, then takes ZC from FE when ElevCount is positive. Otherwise, when BaseZC is zero, ZC
 * becomes the lowest Z of the downward-facing 50101 faces, and Crit.ZCKey may then be raised by
 * the excess of WS over each target's R/1000. RawCode is reassigned at each stage; exceptions are
 * swallowed, and every exit returns null.
 */
using System;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    /// <summary>
    /// 板系统荷载影响域半径
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator),ComponentType.SlabSystem,"R"),
    PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuRCalculator : ZhuCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var prototypeInfo = c.PrototypeInfo;
            string currentVersion = prototypeInfo.Version;


            switch (currentVersion) //判断 原型版本可否用于计算 不同原型版本不同处理方式
            {
                case "1.0.0":
                case "1.0.1":
                case "2.0":
                    // For the old versions a zero ZC ends the run early, while a non-zero ZC falls
                    // through to the full calculation below; the cast needs ZC to be a boxed
                    // double.
                    if ((double)c.Properties.Get("ZC") == 0)
                    {
                        ResetAllPropertyValue(c.Component);//所有的值都被重设 主肋属性也被重设
                        return null;
                    }
                    break;
                case "3.0":
                    FindAndResetPlate(c.Component);
                    break;
                case "4.0":
                    break;

                default:
                    break;
            }
            // Runs for every version that did not return above, including 3.0 after
            // FindAndResetPlate and 4.0 or unknown versions.
            ResetAllPropertyValue(c.Component);//所有的值都被重设 主肋属性也被重设

            try
            {
                this.RawCode = "begin Calculate,构件信息：Id=" + c.Component.ID + ",GlobalID=" + c.Component.GlobalID + ",Name:" + c.Component.Name;


                this.UpdateRef(c.Component);
                this.RawCode = "标高数 > 0自动取标高值";
                var elevcount = (int)c.Component.Properties.Get("ElevCount");
                // A positive level count wins outright: ZC copies FE and the geometry search is
                // skipped, e.g. ElevCount 2 with FE 3.6 gives ZC 3.6.
                if (elevcount > 0)//标高数 > 0自动取标高值
                {
                    var fe = (double)c.Component.Properties.Get("FE");
                    c.Properties.Set("ZC", fe);
                    return null;
                }


                this.RawCode = "BaseZC == 0 当主件不带标高值时，取底面标高";
                // When BaseZC is non-zero and ElevCount is not positive, nothing is written and
                // the method ends normally.
                if ((double)c.Component.Properties.Get("BaseZC") == 0)//当主件不带标高值时，取底面标高
                {
                    // Start value for the minimum; if no qualifying face is found, ZC is set to
                    // 1000000.
                    double minZ = 1000000;

                    foreach (var g in c.Component.GeometryElementsSummary)
                    {
                        if (g.CName == 50101)
                        {
                            // Only geometry with exactly one child is measured, and only its first
                            // face, which must point straight down (normal equal to -Z).
                            if (g.Children.Count == 1)
                            {
                                var face = g.Faces.FirstOrDefault();
                                //底面 
                                if (face.Normal == Point.PointZ * -1)
                                {
                                    var z = face.Geometry.GetBoundingBoxXYZ().Min.Z;
                                    if (minZ > z)
                                    { minZ = z; }
                                }
                            }
                        }
                    }

                    c.Properties.Set("ZC", minZ);
                    //sdi 用到这个值，重新加载一下
                    c.Component.Properties.Load("SDI");
                    c.Component.Properties.Load("BASEZC");
                    this.RawCode = "Calcute WS_BS";
                    var ws = c.Component.Properties.Get("WS");
                    var bs = c.Component.Properties.Get("BS");
                    // Only WS enters the arithmetic, but BS must also be present, or the
                    // adjustment is skipped and ZCKey is not written.
                    if (ws.IsNotNull() && bs.IsNotNull())
                    {
                        //计算结果
                        var targetIds = this.GetTargetIds(c.Component, 1);
                        this.RawCode = "foreach targetIds";
                        foreach (var id in targetIds)
                        {
                            var targetComp = c.ComponentProvider(id);

                            this.RawCode = "foreach GeometryElementsSummary";
                            foreach (var g in targetComp.GeometryElementsSummary)
                            {
                                if (g.CName == 50101 )
                                {
                                    var r = g["R"];
                                    if (r.IsNotNull())
                                    {
                                        var ws1 = (double)ws;
                                        var tar = (double)r / 1000;
                                        var subtract = ws1 - tar;
                                        // Example: WS 1.5 and R 500 give tar 0.5 and subtract 1.0,
                                        // so ZCKey becomes minZ + 1.0; when R/1000 is at least WS,
                                        // ZCKey is just minZ. Each match overwrites the key, so
                                        // the last qualifying geometry of the last target decides.
                                        if (subtract <= 0)
                                        {
                                            c.Properties.Set(this.Crit.ZCKey, minZ);
                                        }
                                        else
                                        {
                                            c.Properties.Set(this.Crit.ZCKey, minZ + subtract);
                                        }
                                    }
                                }
                            }
                        }
                    }

                }



            }
            catch (Exception e)
            {
                // Any failure, including a failed cast on a missing property, lands here; the
                // message replaces the stage marker and null is returned as on success.
                this.RawCode = "End Calculate,Exception e:" + e.Message;
                return null;
            }

            this.RawCode = "End Calculate";
            return null;
        }
    }
}
