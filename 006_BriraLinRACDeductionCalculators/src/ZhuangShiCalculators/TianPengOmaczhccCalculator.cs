/*
 * For each enveloped ZSQM component that is neither XF nor FB and whose rule maps to OMACZHCC,
 * computes a plan area and a height taken from its "顶棚装饰" thickness, then writes the area, the
 * height and the thickness to the formula pipe. The area comes from clipping the component's
 * OMACZHCC outline against its ParameterFilter outline with the non-zero fill rule. The "地面装饰"
 * thickness only feeds the abnormal check. BuildMcForZhuangShi runs before the outline and the
 * filter are read.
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
    /// Exported as an IDeductionCalculator for ZSQM and OMACZHCC; NonShared makes MEF build a new
    /// instance for each request.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZSQM, PropertyCode.OMACZHCC)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TianPengOmaczhccCalculator : BaseDeductionCalculator, IDeductionCalculator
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
                    // Only the text before the first PROPERTY_SPLIT_CHAR is compared, so a rule
                    // name with no separator is compared whole. The rule must also carry OMACZHCC,
                    // and a component with no match is skipped and produces no output.
                    var rule = rules.FirstOrDefault(p => p.RuleName2.Equals(ruleNameParts.FirstOrDefault()) && p.PropertyCode.Equals(PropertyCode.OMACZHCC));
                    if (rule.IsNull())
                    {
                        continue;
                    }
                    string NameKey = rule.OM;
                    var thickness = GetFWc(component, "顶棚装饰");
                    double Omhd = ZeroOmhd(component, thickness);
                    BuildMcForZhuangShi(component);
                    List<Line3d> Line3Ds = GetOutLine(PropertyCode.OMACZHCC, component);
                    ClipperManager mip = new ClipperManager
                    {
                        ClipperList = Line3Ds.ConvertOutLineInfoToPolygon(),
                        ClipperList1 = ParameterFilter(component).ConvertOutLineInfoToPolygon(),
                        OpenDoubleType = false,
                        CuttingMethodType = ClipperLib.PolyFillType.pftNonZero,
                        OpenClipperList1 = false
                    };
                    double Area = mip.PolygonClipperAndCalarea();
                    var groundThickness = GetFWc(component, "地面装饰");
                    double Height1 = ZeroOmhd(component, groundThickness);
                    // Example: Area 12 with a ceiling height of 0 and a ground height of 0 gives
                    // volume 0 while Area > 0, so the component is flagged abnormal with code 1.
                    // An Area of 0 is not flagged here.
                    var volume = Area * (Omhd + Height1);
                    if (AllTrue(volume == 0, Area > 0))
                    {
                        MarkAbnormal(component, 1);
                    }
                    ReCalDataBaseDataWithNoDeduct();
                    // Area and the ceiling height go out under OMACZHCC, and the raw thickness
                    // goes out under OMHD, both keyed by the rule's OM value.
                    SaveIntResultToFromulaPipe(component, result, Area, Omhd, PropertyCode.OMACZHCC, false, NameKey);
                    SaveIntResultToFromulaPipe(component, result, thickness, PropertyCode.OMHD, false, NameKey);
                }
            }
        }
    }
}
