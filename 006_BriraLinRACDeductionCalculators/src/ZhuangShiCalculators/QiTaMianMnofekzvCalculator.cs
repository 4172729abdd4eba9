/*
 * Deducts volume and face area for filtered components according to how their outline relates to
 * each room, taking the first of three cases that matches. A component completely inside the room
 * gets the plain DecutVolume and DecutFaceArea pair. One that intersects without lying outside
 * gets the intersect-surface pair, scaled by c_60 when it also meets a wall-outer deduct
 * component. One that only intersects the room's interior gets the intersect-surface pair when
 * openings exist and IsIntersectContinue accepts it. Openings are the children of the first
 * wall-inner, wall-outer and wall-mid deduct components whose OpeningSelector attribute is above
 * zero.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMianMnofekzv, "MNOFEKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofekzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            IList<ModelInstance> components1 = i.GetFilterComponents(ZhuangShiManager.ModelInstanceSelectors);
            IList<ModelInstance> components2 = i.GetDeductComponents(LandScope.RoomWallInnerSelector);
            IList<ModelInstance> components3 = i.GetDeductComponents(LandScope.RoomWallOuterSelector);
            IList<ModelInstance> components4 = i.GetDeductComponents(LandScope.RoomWallMidSelector);

            // Children of element 0 of each list are merged, so each of the three selectors must
            // return at least one instance.
            var openingComponents = CombineComponent(components2[0].Children, components3[0].Children);
            openingComponents = CombineComponent(openingComponents, components4[0].Children);

            openingComponents = FindComponent(openingComponents,
                c =>
                {
                    // The attribute must be a boxed decimal; a missing value or another numeric
                    // type makes the cast throw.
                    decimal open = (decimal)c.Attributes[OpeningSelector];
                    return open > 0;
                });

            foreach (var room in i.Rooms)
            {
                foreach (var component in components1)
                {
                    if (component.PositionLine == null)
                        continue;

                    if (PolygonKit.IsCompletelyInside(component.PositionLine.TessellatedLoopList10mm, room.TessellatedLoopList10mm))
                    {
                        DeductionComponentObject(i, o, room, component, GetDefOrCustValue(component,
                            DecutVolume));
                        DeductionComponentObject(i, o, room, component, GetDefOrCustValue(component,
                            DecutFaceArea));
                    }
                    else if (PolygonKit.IsNotOutIntersect(component.PositionLine.TessellatedLoopList10mm, room.TessellatedLoopList10mm))
                    {
                        // 门与空间相压
                        ModelInstance[] holeIntersectComponents = components3.Where(
                            c => PolygonKit.IsNotOutIntersectSpe(component.PositionLine.TessellatedLoopList10mm,
                                c.PositionLine.TessellatedLoopList10mm)).ToArray();
                        // The wall-outer components themselves, not their children, are tested
                        // here, and each needs a PositionLine since the lambda reads it; no match
                        // means the unscaled pair is deducted.
                        if (holeIntersectComponents.Length == 0)
                        {
                            DeductionComponentObject(i, o, room, component, GetDefOrCustValue(component,
                                ZhuangShiManager.DecutVolumeIntersectSurface));
                            DeductionComponentObject(i, o, room, component, GetDefOrCustValue(component,
                                ZhuangShiManager.DecutFaceAreaIntersectSurface));
                        }
                        else
                        {
                            // Both amounts are multiplied by c_60 when at least one wall-outer
                            // component meets the component.
                            DeductionComponentObject(i, o, room, component, c_60 *
                                GetDefOrCustValue(component,
                                    ZhuangShiManager.DecutVolumeIntersectSurface));
                            DeductionComponentObject(i, o, room, component, c_60 *
                                GetDefOrCustValue(component,
                                    ZhuangShiManager.DecutFaceAreaIntersectSurface));
                        }
                    }
                    else if (openingComponents.Count > 0 && PolygonKit.InnerIntersect(
                        component.PositionLine.TessellatedLoopList10mm, room.TessellatedLoopList10mm)
                        && IsIntersectContinue(component, room, openingComponents))
                    {
                        // The Count check runs first, so with no openings the geometry tests and
                        // IsIntersectContinue are not called.
                        DeductionComponentObject(i, o, room, component, GetDefOrCustValue(component,
                            ZhuangShiManager.DecutVolumeIntersectSurface));
                        DeductionComponentObject(i, o, room, component, GetDefOrCustValue(component,
                            ZhuangShiManager.DecutFaceAreaIntersectSurface));
                    }
                }
            }
        }
    }
}
