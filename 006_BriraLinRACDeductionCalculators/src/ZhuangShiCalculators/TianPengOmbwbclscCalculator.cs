/*
 * Computes OMBWBCLSC for each enveloped ZSQM component that is neither XF nor FB and has a rule
 * found by the prefix of its rule name, choosing one of three paths. When RelationRule matches,
 * the clipped plan area and a height from the "内墙抹灰" thickness are saved directly. When
 * DipeiRelationRule matches, the same values are saved only if some structure in the "墙柱" group
 * leaves a large and tall enough remainder against the component. Otherwise a section area from
 * DipeiBottomAreaNeedName is recorded as an extra formula, and the height is saved with the
 * clipped area. Each saving path also writes the thickness under OMHBMHD.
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
    /// Exported for ZSQM and OMBWBCLSC with a new instance per request; RelationRule,
    /// DipeiRelationRule, DipeiBottomAreaNeedName and GetStructComponentsGroup are inherited
    /// members.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZSQM, PropertyCode.OMBWBCLSC)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TianPengOmbwbclscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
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
                    if (!string.IsNullOrEmpty(ruleName))
                    {
                        var rules = RuleDataDic.Select(p => new
                        {
                            p.RuleName,
                            p.OM,
                            p.PropertyCode
                        });
                        if (rules.IsNotNull())
                        {
                            string firstRuleName = ruleName.Split(BriraLin.RAC.Utility.GlobalOption.PROPERTY_SPLIT_CHAR).FirstOrDefault();
                            // Unlike the other per-component calculators, this lookup does not
                            // filter on PropertyCode. The first rule whose name equals the prefix
                            // before PROPERTY_SPLIT_CHAR wins, and its PropertyCode (Num) picks
                            // which outline GetOutLine returns.
                            var rule = rules.FirstOrDefault(p => p.RuleName.Equals(firstRuleName));
                            if (rule.IsNotNull())
                            {
                                string NameKey = rule.OM;
                                string Num = rule.PropertyCode;
                                // Omhd here holds a volume (area times height), not a height, and
                                // is used only for the abnormal check.
                                double Omhd = 0.0;
                                BuildMcForZhuangShi(component);
                                List<Line3d> Line3Ds = GetOutLine(Num, component);
                                ClipperManager mip = new ClipperManager
                                {
                                    ClipperList = Line3Ds.ConvertOutLineInfoToPolygon(),
                                    ClipperList1 = ParameterFilter(component).ConvertOutLineInfoToPolygon(),
                                    OpenDoubleType = false,
                                    CuttingMethodType = ClipperLib.PolyFillType.pftNonZero,
                                    OpenClipperList1 = false
                                };
                                // The clipped area is computed before a path is chosen and is the
                                // area saved by all three paths; the fallback path uses it only in
                                // the abnormal check, not in its volume.
                                double Area = mip.PolygonClipperAndCalarea();
                                // RelationRule is tested first, so a component matching both rules
                                // takes this path.
                                if (IsRuleMatched(RelationRule, component))
                                {
                                    var thickness = GetFWc(component, "内墙抹灰");
                                    double Height = ZeroOmhd(component, thickness);
                                    Omhd = (Area * Height);
                                    if (AllTrue(Omhd == 0, Area > 0))
                                    {
                                        MarkAbnormal(component, 1);
                                    }
                                    SaveIntResultToFromulaPipe(component, result, Area, Height, PropertyCode.OMBWBCLSC, false, NameKey);
                                    SaveIntResultToFromulaPipe(component, result, thickness, PropertyCode.OMHBMHD, false, NameKey);
                                }
                                else if (IsRuleMatched(DipeiRelationRule, component))
                                {
                                    var structGroups = GetStructComponentsGroup;
                                    var wallColumnGroups = from grp in structGroups
                                                           where grp.Key.Equals("墙柱")
                                                           select grp;
                                    // With no "墙柱" group this component is skipped and later
                                    // enveloped components are still processed.
                                    if (wallColumnGroups.Count() == 0)
                                    {
                                        continue;
                                    }
                                    // Structures are tried in group order, and because of the
                                    // break, the first one that passes every check below is the
                                    // only one saved; if none passes, this component gets no
                                    // output.
                                    foreach (var structure in wallColumnGroups.FirstOrDefault().Value)
                                    {
                                        var solid = GetStructureSolid(component, structure.Solid);
                                        if (solid.IsNull())
                                        {
                                            continue;
                                        }
                                        // Only the first ParameterFilter outline is subtracted
                                        // from the structure solid; an empty filter gives a null
                                        // remainder, and the structure is skipped.
                                        var remaining = ParameterFilter(component).Select(p => solid - p).FirstOrDefault();
                                        if (remaining.IsNull())
                                        {
                                            continue;
                                        }
                                        // Boundary faces with an area of 0.05 or less are ignored,
                                        // and only the first remaining boundary is measured.
                                        var boundaries = remaining.GetBoundary().Where(p => p.Area > 0.05);
                                        if (boundaries.FirstOrDefault().IsNull())
                                        {
                                            continue;
                                        }
                                        var Height = FindMaxHeightByVertices(boundaries.FirstOrDefault());
                                        // Example: a maximum height of 0.08 is below 0.1, so this
                                        // structure is skipped; a height of 0.1 or more lets the
                                        // component be saved.
                                        if (Height < 0.1)
                                        {
                                            continue;
                                        }
                                        var thickness = GetFWc(component, "内墙抹灰");
                                        double Height1 = ZeroOmhd(component, thickness);
                                        Omhd = (Area * Height1);
                                        if (AllTrue(Omhd == 0, Area > 0))
                                        {
                                            MarkAbnormal(component, 1);
                                        }
                                        SaveIntResultToFromulaPipe(component, result, Area, Height1, PropertyCode.OMBWBCLSC, false, NameKey);
                                        SaveIntResultToFromulaPipe(component, result, thickness, PropertyCode.OMHBMHD, false, NameKey);
                                        break;
                                    }
                                }
                                else
                                {
                                    // This is the fallback when neither rule matches. The
                                    // component's DipeiBottomAreaNeedName value is read with
                                    // GetFWc and stored as a separate formula under
                                    // SXFENLIDENGJIAMIANJMJ, sharing Assist, ReferenceId and
                                    // TaskId with the incoming result but with a fresh Id.
                                    var sectionArea = GetFWc(component, this.DipeiBottomAreaNeedName);
                                    PipleContext.SaveOrUpdateFormula(new InterResult
                                    {
                                        Assist = result.Assist,
                                        FormulaValue = string.Format("截面面积={0}", sectionArea.ToString()),
                                        Id = Guid.NewGuid(),
                                        OMID = component.OMID,
                                        PropertyCode = PropertyCode.SXFENLIDENGJIAMIANJMJ,
                                        ReferenceId = result.ReferenceId,
                                        TaskId = result.TaskId,
                                        ValueType = FormulaValueType.Double
                                    }, FormulaMemberType.OMFL, NameKey);
                                    double thickness = GetFWc(component, "内墙抹灰");
                                    var height = ZeroOmhd(component, thickness);
                                    // Example: a section area of 0.3 with height 0 gives 0; with a
                                    // clipped Area of 5 the component is flagged, but with an Area
                                    // of 0 it is not, whatever the section area.
                                    Omhd = sectionArea * height;
                                    if (AllTrue(Omhd == 0, Area > 0))
                                    {
                                        MarkAbnormal(component, 1);
                                    }
                                    SaveIntResultToFromulaPipe(component, result, Area, height, PropertyCode.OMBWBCLSC, false, NameKey);
                                    SaveIntResultToFromulaPipe(component, result, thickness, PropertyCode.OMHBMHD, false, NameKey);
                                    continue;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
