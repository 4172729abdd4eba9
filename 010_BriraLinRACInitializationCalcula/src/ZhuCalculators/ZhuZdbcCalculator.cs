/*
 * Initialization calculator, exported under "ZDBC", that writes ZDBC, A, HD*, P and XLsum, and XL
 * in some branches, for a slab-system component from a bottom-face area and the HD thickness.
 * Versions 1.0.0, 1.0.1, 2.0 and 4.0 run a short face-based calculation and return. Version 3.0
 * runs a longer pass that calls SetBeams for each bottom face of 50101 geometry, then picks an XLZ
 * value and point for AddPlateXiangJiao. The result member is threaded through both calls, each
 * return replacing it. Other versions return at once; every path returns null.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.SlabSystem, "ZDBC"),
    PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuZdbcCalculator : ZhuCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var prototypeInfo = c.PrototypeInfo;
            string currentVersion = prototypeInfo.Version;


            if (currentVersion == "1.0.0" || currentVersion == "1.0.1" || currentVersion == "2.0" || currentVersion == "4.0") //当前版本是1.0.0、1.0.1、2.0或4.0
            {
                ResetAllPropertyValue(c.Component);//所有的值都被重设 
                try
                {
                    this.RawCode = "构件信息，ID：" + c.Component.ID + ",GlobalID:" + c.Component.GlobalID + ",Name:" + c.Component.Name;
                    this.RawCode = "加载HD、ZC、XJQXZ用于算法";
                    this.RawCode = "获取HD、ZC、XJQXZ";
                    var v1 = c.Properties.Get("HD");
                    var v2 = c.Properties.Get("ZC");
                    var v3 = c.Properties.Get("XJQXZ");

                    // ZC is only checked for presence here; HD and XJQXZ feed the written values.
                    if (v1.IsNotNull() && v2.IsNotNull() && v3.IsNotNull())
                    {
                        this.RawCode = "获取底面";
                        foreach (var face in c.Component.Geometry) //循环顶部和底部
                        {
                            this.RawCode = "face.Normal:" + face.Normal + ",(int)face.Normal.Z:" + (int)face.Normal.Z + ",face.Area:" + face.Area;
                            // The normal's Z is truncated toward zero, so a face tilted to Z -0.99
                            // fails the test while -1.0 passes. If several faces pass, the last
                            // one's values remain.
                            if ((int)face.Normal.Z == -1)    //底部的法线 向量为[0,0,-1]
                            {
                                this.RawCode = "计算自担板单方，面积，hd，path，并记录下来";
                                var hd = (double)v1;
                                var xl = (double)v3;    //记录下系梁最小值，用于在新的系梁计算
                                var area = face.Area;
                                // The description comes from LastGeomethy, not from the face being
                                // processed.
                                var path = this.LastGeomethy.GetHTMLChildDescription();
                                this.RawCode = "计算自担板单方结果：" + (area * hd) + "，面积：" + area + "，hd*：" + hd + ",path = " + path;

                                // Example: area 20 and HD 0.25 give ZDBC 5; XL copies XJQXZ
                                // unchanged.
                                c.Properties.Set("ZDBC", area * hd);
                                c.Properties.Set("A", area);
                                c.Properties.Set("HD*", hd);
                                c.Properties.Set("XL", xl);
                                c.Properties.Set("P", path);
                                c.Properties.Set("XLsum", 0);
                            }
                        }

                    }
                }
                catch (Exception e)
                {
                    this.RawCode = "exception: " + e.Message;
                    return null;
                }
                return null;
            }
            else if (currentVersion == "3.0")
            {
                // A 3.0 component is reset here and again just below before the longer pass.
                ResetAllPropertyValue(c.Component);//所有的值都被重设


            }
            else
            {
                return null;
            }
            ResetAllPropertyValue(c.Component);//所有的值都被重设 


            try
            {
                this.UpdateRef(c.Component);
                this.RawCode = "获取主件";
                this.RawCode = "begin Calculate,构件信息：Id=" + c.Component.ID + ",GlobalID=" + c.Component.GlobalID + ",Name:" + c.Component.Name;



                this.RawCode = "获取HD、ZC、XJQXZ";
                // HD and XJQXZ are cast without null checks, so a missing value throws into the
                // catch below.
                var hd = (double)c.Properties.Get("HD");   // 厚度,精度m + n + p

                var xjqxz = (double)c.Properties.Get("XJQXZ"); // 线荷载限制值,精度kn / m
                this.RawCode = "hd:" + hd + ",xjqxz:" + xjqxz;

                this.RawCode = "循环几何体，获取顶部柱几何体，计算自担板单方和系梁最小值";
                foreach (var g in c.Component.GeometryElementsSummary)
                {
                    this.RawCode = "g.ID:" + g.ID + ",g.Name:" + g.Name + ",g.SuperECID:" + g.SuperECID + ",g.SuperECName:" + g.SuperECName;
                    // Category 505017 is skipped; only 50101 elements are processed.
                    if (g.CName == 505017)
                    {
                        continue;
                    }
                    if (g.CName == 50101)
                    {
                        this.RawCode = "include 50101";
                        // Only a single-child element is measured, using its first face; a
                        // single-child element whose face is not downward writes nothing.
                        if (g.Children.Count == 1)//采用面积/总长作为基准面积 
                        {
                            var face = g.Faces.FirstOrDefault();
                            //底面 
                            this.RawCode = "foreach踢板面:face.ID:" + face.ID + ",X:" + face.Normal.X + ",Z:" + face.Normal.Z + ",(int)face.Normal.Z:" + (int)face.Normal.Z + ",face:" + face.Area;
                            if (face.Normal == Point.PointZ * -1)
                            {
                                this.RawCode = "计算自担板单方，面积，hd，path，并记录下来";
                                var s = face.GetArea();

                                var path = this.LastGeomethy.GetHTMLChildDescription();
                                // Here ZDBC is area divided by 总长 times HD, e.g. area 12, 总长 4 and
                                // HD 0.2 give 0.6, whereas the older-version branch uses area
                                // times HD.
                                c.Properties.Set("ZDBC", s / g["总长"] * hd);
                                c.Properties.Set("A", s);
                                c.Properties.Set("HD*", hd);
                                c.Properties.Set("P", path);
                                c.Properties.Set("XLsum", 0);
                                this.RawCode = "计算自担板单方结果：" + (s / g["总长"] * hd) + "，面积：" + s;
                                this.RawCode = "检查几何体是否在地板形状上,XYZ=" + g.XPoint + "," + g.YPoint + "," + g.ZPoint;


                                // SetBeams receives the current RawCode and result, and its return
                                // becomes the new result that later calls build on.
                                result = SetBeams(c, result, hd, xjqxz, g, face, RawCode);


                            }
                        }
                        else
                        {
                            // An element with zero or several children zeroes these properties and
                            // marks P with a fixed text; a later element can overwrite them.
                            c.Properties.Set("ZDBC", 0);
                            c.Properties.Set("A", 0);
                            c.Properties.Set("HD*", 0);
                            c.Properties.Set("XL", 0);
                            c.Properties.Set("P", "怎么会有多面的底面？？ma");
                            c.Properties.Set("XLsum", 0);
                        }

                    }
                }

                this.RawCode = "处理线荷载最小值及后续操作";

                // The check value is Z 0 when c.Calculated is true and double.MaxValue otherwise;
                // if checkxlsum equals it at 10 decimals, the fallback branch runs.
                var checkp = c.Calculated ? new Point { X = 0, Y = 0, Z = 0 } : new Point { X = 0, Y = 0, Z = double.MaxValue };

                this.RawCode = "核对XLsum";
                if (Math.Round(checkxlsum, 10) == Math.Round(checkp.Z, 10))
                {
                    this.RawCode = "没有找到对应面积的柱子，找最近面积的梁面积默认";

                    // When both minima are non-zero the smaller wins, ties going to the x values;
                    // e.g. 3.2 and 2.8 select minxlsumy with pys and reasony.
                    if (Math.Round(minxlsumx, 10) != 0 && Math.Round(minxlsumy, 10) != 0)// both have value 
                    {
                        if (minxlsumx <= minxlsumy)
                        {
                            xlz = minxlsumx; px = pxs; reason = reasons;
                        }
                        if (minxlsumx > minxlsumy)
                        {
                            xlz = minxlsumy; px = pys; reason = reasony;
                        }

                        result = AddPlateXiangJiao(c, result, hd, xjqxz, xlz, px, reason);
                    }
                    else
                    {
                        // Both being non-zero was ruled out above, so exactly one of the three
                        // following conditions holds and AddPlateXiangJiao is called once.
                        if (Math.Round(minxlsumx, 10) == 0 && Math.Round(minxlsumy, 10) != 0)//xlz=0 ,ylz has value
                        {
                            xlz = minxlsumy; px = pys; reason = reasony;

                            result = AddPlateXiangJiao(c, result, hd, xjqxz, xlz, px, reason);
                        }
                        if (Math.Round(minxlsumx, 10) != 0 && Math.Round(minxlsumy, 10) == 0)//xlz have value ,ylz =0 
                        {
                            xlz = minxlsumx; px = pxs; reason = reasons;

                            result = AddPlateXiangJiao(c, result, hd, xjqxz, xlz, px, reason);
                        }
                        if (Math.Round(minxlsumx, 10) == 0 && Math.Round(minxlsumy, 10) == 0)
                        {
                            // With both minima zero, getAScalc chooses between xlz 0 with npx and
                            // reasonn, or minxlsumx2 with px2 and reason2.
                            if (getAScalc)
                            {
                                xlz = 0; px = npx; reason = reasonn;

                                result = AddPlateXiangJiao(c, result, hd, xjqxz, xlz, px, reason);
                            }
                            else
                            {
                                xlz = minxlsumx2; px = px2; reason = reason2;
                                result = AddPlateXiangJiao(c, result, hd, xjqxz, xlz, px, reason);
                            }
                        }
                    }

                }
                else
                {
                    this.RawCode = "找到对应面积的梁数据，进行存储,checkxlsum:" + checkxlsum + ",checkp.Z:" + checkp.Z;
                    // A checkxlsum that differs from the check value is used directly, paired with
                    // the check point itself as px.
                    xlz = checkxlsum; px = checkp;
                    result = AddPlateXiangJiao(c, result, hd, xjqxz, xlz, px, "找到对应生成的梁面积外径及线荷载");
                }
            }
            catch (Exception e)
            {
                // The message also records whether ZDTD2 and ZDTD3 exist in the properties when
                // the failure happens.
                var str = string.Format("Exception:{0};zdtd2:{1},zdtd3;{2}", e.ToString(), c.Properties.Containts("ZDTD2"), c.Properties.Containts("ZDTD3"));
                this.RawCode = str;
                return null;

            }
            this.RawCode = "End Calculate";
            return null;
        }
    }
}
