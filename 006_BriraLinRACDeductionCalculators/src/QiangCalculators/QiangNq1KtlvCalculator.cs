/*
 * Chooses, by order type, between the inherited BaseQiangCalculator deduction and a profile area
 * written straight into the results. Wall orders always use the base deduction. Surface-finishing
 * orders use it only for floor-like components; otherwise the area of a profile built from the
 * component is used. Orders containing neither type leave the result untouched.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Report;
using BriraLin.RAC.Core.DB.Report.Datas;
using Phoenix.Geometry.Xbim;
using Phoenix.Geometry.Xbim1;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Xbim.Common;
using Xbim.Ifc2x3.Extensions;
using Xbim.Ifc2x3.ExternalReferenceResource;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.GeometryResource;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    // NQ1KTLV
    // 墙-饰面-条块类
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Unit_HVAC, "NQ1KTLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNq1KtlvCalculator : BaseQiangCalculator, IDeductionCalculator
    {
        // 计算要扣减的体积
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var orderType = i.Order.Type as OrderType;

            // Without an OrderType there is no way to pick a branch, so the result is left as is.
            if (orderType == null) return;

            var component = o.Component;
            // Takes the first configured component code that is a prefix of this component's
            // code, or null when none is.
            var code = i.SettingService.GetAllComponents().Select(x => x.Code).Where(x => x != null && component.Code.StartsWith(x)).FirstOrDefault();
            // Since code was only chosen when it prefixes component.Code, the third clause holds
            // whenever any configured code matched.
            var isFloor = component.IsType(ComponentType.Arch_Wall) || component.Code.StartsWith("3201") || (code != null && component.Code.StartsWith(code));

            // This wall check comes first, so an order holding both walls and surface finishing
            // takes the base path.
            if (orderType.SingleComponents.Contains(ComponentType.Arch_Wall))
            {
                base.DedcutCompoent(i, o);
            }
            else if (orderType.SingleComponents.Contains(ComponentType.Arch_SurfaceFinishing))
            {
                // In Floor mode, only floor-like components get the base deduction; all others get
                // the profile area.
                if (orderType.CalcOption == FloorSpecialType.Floor)
                {
                    if (isFloor)
                        base.DedcutCompoent(i, o);
                    else
                    {
                        // 创建临时视图
                        var value = i.GraphicsCreator.CreateProfile(o.Component);
                        // A null profile leaves both FinalSmallValue and FinalValue unchanged.
                        if (value != null)
                        {
                            o.FinalSmallValue = value.CalculateAreaInPoint();
                            o.FinalValue = value.CalculateAreaInPoint();
                        }
                    }
                }
                else
                {
                    if (isFloor)
                    {
                        // Gathers every edge from every body of the component's representation.
                        var edges = o.Component.Representation
                            .GetAllItemBodys().SelectMany(text => text.GetEdges()).ToList();

                        edges.ForEach(x =>
                        {
                            if (x.EdgeElement.CurveGeom is IfcPolyline)
                            {
                                // Only edges whose curve is a polyline go through
                                // ReleaseGeometryKeepingRelativePlacemen; other edges are left
                                // alone.
                                i.Model.ReleaseGeometryKeepingRelativePlacemen(x.EdgeElement);
                            }
                        });

                        // The count covers all edges, not just polylines, so the base deduction
                        // runs whenever any body has at least one edge.
                        if (edges.Count > 0)
                            base.DedcutCompoent(i, o);
                        else
                        {
                            // 创建临时视图
                            var value = i.GraphicsCreator.CreateProfile(o.Component);
                            if (value != null)
                            {
                                o.FinalSmallValue = value.CalculateAreaInPoint();
                                o.FinalValue = value.CalculateAreaInPoint();
                            }
                        }
                    }
                    else
                    {
                        // 创建临时视图
                        var value = i.GraphicsCreator.CreateProfile(o.Component);
                        // Non-floor components outside Floor mode always fall back to the profile
                        // area.
                        if (value != null)
                        {
                            o.FinalSmallValue = value.CalculateAreaInPoint();
                            o.FinalValue = value.CalculateAreaInPoint();
                        }
                    }
                }
            }
        }
    }
}
