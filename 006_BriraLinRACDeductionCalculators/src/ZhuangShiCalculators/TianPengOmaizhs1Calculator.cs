/*
 * For every enveloped ZSQM component that is neither XF nor FB and whose rule maps to OMAIZHS1,
 * computes a plan area by clipping its OMAIZHS1 outline against its ParameterFilter outline with
 * the non-zero fill rule, and a height from its "吊顶装饰" thickness. The area and the height go to
 * the formula pipe under OMAIZHS1 and the thickness under OMHD, keyed by the rule's OM value.
 * Components without a rule name or a matching rule produce no output.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.DataCore.Const;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Geometry;
using BriraLin.Framework;
using System;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// MEF export for ZSQM and OMAIZHS1; NonShared gives each import its own instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZSQM, PropertyCode.OMAIZHS1)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TianPengOmaizhs1Calculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions options, InterResult result)
        {
            foreach (var component in options.EnvelopedComponents)
            {
                bool isXF = CalculatorHelperFactory.CheckXF(component);
                bool isFB = CalculatorHelperFactory.CheckFB(component);
                if (isXF || isFB)
                {
                    continue;
                }
                else
                {
                    var ruleName = CalculatorHelperFactory[component.Category.Name].GetRuleName(component);
                    if (string.IsNullOrEmpty(ruleName))
                    {
                        continue;
                    }
                    var rules = RuleDataDic.Select(p => new
                    {
                        RuleName2 = p.RuleName,
                        p.OM,
                        p.PropertyCode
                    });
                    if (rules.IsNull())
                    {
                        continue;
                    }
                    var ruleNameParts = ruleName.Split(BriraLin.RAC.Utility.GlobalOption.PROPERTY_SPLIT_CHAR);
                    // Rule names are compared only up to the first PROPERTY_SPLIT_CHAR, and the
                    // rule must also carry OMAIZHS1. When several rules share that prefix, the
                    // first match wins.
                    var rule = rules.FirstOrDefault(p => p.RuleName2.Equals(ruleNameParts.FirstOrDefault()) && p.PropertyCode.Equals(PropertyCode.OMAIZHS1));
                    if (rule.IsNull())
                    {
                        continue;
                    }
                    string NameKey = rule.OM;
                    var thickness = GetFWc(component, "吊顶装饰");
                    double Omhd = ZeroOmhd(component, thickness);
                    // BuildMcForZhuangShi is called before GetOutLine and ParameterFilter read the
                    // component, the same order the other per-component calculators here use.
                    BuildMcForZhuangShi(component);
                    List<Line3d> Line3Ds = GetOutLine(PropertyCode.OMAIZHS1, component);
                    ClipperManager mip = new ClipperManager
                    {
                        ClipperList = Line3Ds.ConvertOutLineInfoToPolygon(),
                        ClipperList1 = ParameterFilter(component).ConvertOutLineInfoToPolygon(),
                        OpenDoubleType = false,
                        CuttingMethodType = ClipperLib.PolyFillType.pftNonZero,
                        OpenClipperList1 = false
                    };
                    double Area = mip.PolygonClipperAndCalarea();
                    ReCalDataBaseDataWithNoDeduct();
                    var volume = Area * Omhd;
                    // Volume is Area times the height alone. Example: Area 8 with height 0 gives 0
                    // while Area > 0, so MarkAbnormal(component, 1) runs; an Area of 0 is left
                    // unflagged.
                    if (AllTrue(volume == 0, Area > 0))
                    {
                        MarkAbnormal(component, 1);
                    }
                    SaveIntResultToFromulaPipe(component, result, Area, Omhd, PropertyCode.OMAIZHS1, false, NameKey);
                    SaveIntResultToFromulaPipe(component, result, thickness, PropertyCode.OMHD, false, NameKey);
                }
            }
        }
    }
}
