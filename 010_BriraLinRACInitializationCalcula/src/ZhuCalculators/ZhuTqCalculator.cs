/*
 * Runs a chained calculation for a part linked to an HZB parent and to HZC and CCMS children. It
 * picks one random affected face of each and feeds them through ZhuUCalculator under the U and D
 * names to get values and points. It keeps the CCMS and HZC points nearest by GetLength. It then
 * chains ZhuCclCalculator, ZhuThzCalculator, ZhuCcgCalculator and ZhuTcCalculator, each taking the
 * previous step's first Part as ComIpType, and ZhuTaCalculator merges the CCG, CCL and TC parts
 * into the result.
 */
using System;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared),
    ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.LuqiaoZhu, "TQ")]
    public class ZhuTqCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            try
            {
                PropName propName = c.PropEntityEntry.FunctionName as PropName;
                if (propName == null) return InterResult.CARRY_ERROR;
                if (propName != PropName.ZhuTqProperty.FindIn()) return InterResult.FUNCTION_NAME_INVALID;

                // hzb is the related parent, and hzc and ccms are the first related children named
                // exactly "HZC" and "CCMS"; if any is missing, the result is
                // SECONDARY_CONDITION_ERROR.
                Part tqPart = (c.Owner as Part);
                Part hzb = tqPart.GetRelateParent<Part>() as Part;
                Part hzc = tqPart.GetRelateChildren<Part>().FirstOrDefault(p => p != null && p.PartID.name == "HZC");
                Part ccms = tqPart.GetRelateChildren<Part>().FirstOrDefault(p => p != null && p.PartID.name == "CCMS");
                if (hzb == null || hzc == null || ccms == null) return InterResult.SECONDARY_CONDITION_ERROR;

                // One ZhuUCalculator instance and two option objects are reused. Owner and ByIp
                // are reassigned before each call, so each call sees only the values set just
                // before it.
                var tqCalc = new ZhuUCalculator();
                var ucalcOption = new CalculatorOptions
                {
                    PropEntityEntry = new PropEntityEntry { FunctionName = PropName.ZhuUProperty.FindIn() },
                    AgainstIp = null,
                    AgainstOwner = null,
                    ByIp = null,
                    Owner = hzb,
                };

                var dcalcOption = new CalculatorOptions
                {
                    PropEntityEntry = new PropEntityEntry { FunctionName = PropName.ZhuDProperty.FindIn() },
                    AgainstIp = null,
                    AgainstOwner = null,
                    ByIp = null,
                    Owner = hzb,
                };

                // NOTE: 修改一个构件中随机选择一个面
                var rz = new Random(DateTime.Now.Millisecond);
                // Next(0, Count) yields an index from 0 to Count - 1. For a part with no affected
                // faces, Next returns 0 and the array index throws, which the catch below turns
                // into a message result. The seed is the current millisecond, 0 to 999.
                IFace hzbIface = hzb.Parametric.AffectedFaces().ToArray()[rz.Next(0, hzb.Parametric.AffectedFaces().Count)];
                IFace hzcIface = hzc.Parametric.AffectedFaces().ToArray()[rz.Next(0, hzc.Parametric.AffectedFaces().Count)];
                IFace ccmsIface = ccms.Parametric.AffectedFaces().ToArray()[rz.Next(0, ccms.Parametric.AffectedFaces().Count)];

                // Note: 处理HZB面，获得系数和点
                ucalcOption.ByIp = hzbIface;
                var uhzb = tqCalc.Calculate(ucalcOption) as InterResult;
                if (uhzb == null) return InterResult.ERROR_END;
                // RValue must hold a boxed double, or the cast throws and the call again ends in
                // the catch.
                double uhzb2 = (double)uhzb.RValue;

                dcalcOption.ByIp = hzbIface;
                var dhzb = tqCalc.Calculate(dcalcOption) as InterResult;
                if (dhzb == null) return InterResult.ERROR_END;
                // Only the first Point from the HZB D result is kept; if there is none, the result
                // is ERROR_END.
                Point hzbP = dhzb.RData.OfType<Point>().FirstOrDefault();
                if (hzbP == null) return InterResult.ERROR_END;

                // Note: 处理CCMS和HZC面,找到最近的点
                ucalcOption.Owner = ccms;
                ucalcOption.ByIp = ccmsIface;
                var uccms = tqCalc.Calculate(ucalcOption) as InterResult;
                if (uccms == null) return InterResult.ERROR_END;
                double uccms2 = (double)uccms.RValue;

                ucalcOption.Owner = hzc;
                ucalcOption.ByIp = hzcIface;
                var uhzc = tqCalc.Calculate(ucalcOption) as InterResult;
                if (uhzc == null) return InterResult.ERROR_END;
                double uhzc2 = (double)uhzc.RValue;

                dcalcOption.Owner = ccms;
                dcalcOption.ByIp = ccmsIface;
                var dccms = tqCalc.Calculate(dcalcOption) as InterResult;
                if (dccms == null) return InterResult.ERROR_END;
                var pccmslist = dccms.RData.OfType<Point>();
                // Count() enumerates the filtered points; an empty sequence ends with ERROR_END.
                if (pccmslist == null || pccmslist.Count() < 1) return InterResult.ERROR_END;

                dcalcOption.Owner = hzc;
                dcalcOption.ByIp = hzcIface;
                var dhzc = tqCalc.Calculate(dcalcOption) as InterResult;
                if (dhzc == null) return InterResult.ERROR_END;
                var phzclist = dhzc.RData.OfType<Point>();
                if (phzclist == null || phzclist.Count() < 1) return InterResult.ERROR_END;

                //Note: 求最近原点
                double dis = double.MaxValue;
                Point near_ccms = null;
                // Keeps the point whose StartPos has the smallest GetLength. The strict comparison
                // keeps the earliest on ties, e.g. lengths 5, 3, 3 select the second point.
                foreach (var p in pccmslist)
                {
                    if (GetLength(p.StartPos) < dis)
                    {
                        near_ccms = p;
                        dis = GetLength(p.StartPos);
                    }
                }
                dis = double.MaxValue;
                Point near_hzc = null;
                foreach (var p in phzclist)
                {
                    if (GetLength(p.StartPos) < dis)
                    {
                        near_hzc = p;
                        dis = GetLength(p.StartPos);
                    }
                }

                // 打断计算
                var ccl = new ZhuCclCalculator();
                // The first step works on CCMS against HZC. Its first Part goes to the THZ step as
                // ComIpType, together with the nearest CCMS point.
                var ccloption = new CalculatorOptions
                {
                    PropEntityEntry = new PropEntityEntry { FunctionName = PropName.ZhuCclProperty.FindIn() },
                    AgainstIp = hzc,
                    AgainstOwner = null,
                    ByIp = null,
                    Owner = ccms,
                };
                var cclResult = ccl.Calculate(ccloption) as InterResult;
                if(cclResult== null)return InterResult.ERROR_END;

                var thz = new ZhuThzCalculator();
                var thzoption = new CalculatorOptions
                {
                    PropEntityEntry = new PropEntityEntry { FunctionName = PropName.ZhuThzProperty.FindIn() },
                    AgainstIp = hzc,
                    AgainstOwner = null,
                    ByIp = null,
                    Owner = hzb,
                    ComIpType = cclResult.RData.OfType<Part>().First(), //打断结果cCL,并存储结果，给THZ使用
                    OridinateIp = near_ccms,
                };
                var thzResult = thz.Calculate(thzoption) as InterResult;
                if (thzResult == null) return InterResult.ERROR_END;

                // The CCG step works on HZC against HZB with the THZ result and the nearest HZC
                // point; the TC step then uses the CCG result the same way.
                var ccg = new ZhuCcgCalculator();
                var ccgoption = new CalculatorOptions
                {
                    PropEntityEntry = new PropEntityEntry { FunctionName = PropName.ZhuCcgProperty.FindIn() },
                    AgainstIp = hzb,
                    AgainstOwner = null,
                    ByIp = null,
                    Owner = hzc,
                    ComIpType = thzResult.RData.OfType<Part>().First(), //打断结果THZ，并存储结果，给CCG使用
                    OridinateIp = near_hzc,
                };
                var ccgResult = ccg.Calculate(ccgoption) as InterResult;//用Thz做为打断工具

                var tc = new ZhuTcCalculator();
                var tcoption = new CalculatorOptions
                {
                    PropEntityEntry = new PropEntityEntry { FunctionName = PropName.ZhuTcProperty.FindIn() },
                    AgainstIp = hzb,
                    AgainstOwner = null,
                    ByIp = null,
                    Owner = hzc,
                    ComIpType = ccgResult.RData.OfType<Part>().First(), //打断结果CCG，并存储结果，给TC使用
                    OridinateIp = near_hzc,
                };
                var hc = tc.Calculate(tcoption) as InterResult;//用Ccg做为打断工具

                // CCG parts come before CCL parts in sonResult. ZeusClipHandleResult combines them
                // with the TC parts, and an empty Resultlist returns EMPTY_OBJECT_INVALID.
                var sonResult = ccgResult.RData.OfType<Part>().Concat(cclResult.RData.OfType<Part>());
                var result = new ZhuTaCalculator().ZeusClipHandleResult(sonResult, hc.RData.OfType<Part>());
                if (result.Resultlist.Count == 0)
                    return InterResult.EMPTY_OBJECT_INVALID;
                return InterResult.SUCCESS(result);
            }
            catch(System.Exception e)
            {
                // Any exception, including failed First calls or casts, returns a new InterResult
                // whose RValue is the exception message instead of an error code.
                InterResult r = new InterResult();
                r.RValue = e.Message;return r;
            }
        }
    }
}
