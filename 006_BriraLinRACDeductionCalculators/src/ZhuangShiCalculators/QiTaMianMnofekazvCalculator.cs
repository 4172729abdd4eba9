/*
 * Deducts intersect-surface volume and face area for filtered components that meet a room, with up
 * to three separately named deductions per room and component. A component must first intersect
 * the room against the first wall-inner deduct component. It is then deducted once under the base
 * names if it touches the first room-inner component, once with a suffixed name if it touches the
 * first wall-outer component, and once with another suffix if it touches any wall-mid component.
 * The three touch tests are independent, so one component can produce all three pairs in the same
 * room.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMianMnofekazv, "MNOFEKAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofekazvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            IList<ModelInstance> components1 = i.GetFilterComponents(ZhuangShiManager.ModelInstanceSelectors);
            // Only element 0 of this list and of the wall-inner and wall-outer lists is used
            // below, so each must hold at least one instance or indexing fails; the wall-mid list
            // is scanned in full.
            IList<ModelInstance> components2 = i.GetDeductComponents(LandScope.RoomInnerSelector);
            IList<ModelInstance> components3 = i.GetDeductComponents(LandScope.RoomWallInnerSelector);
            IList<ModelInstance> components4W = i.GetDeductComponents(LandScope.RoomWallOuterSelector);
            IList<ModelInstance> components4F = i.GetDeductComponents(LandScope.RoomWallMidSelector);

            foreach (var room in i.Rooms)
            {
                foreach (var component in components1)
                {
                    if (component.PositionLine == null)
                        continue;

                    // Failing this test skips all three deduction checks for this room and
                    // component.
                    if (!IsIntersectAny(component, room, components3[0]))
                        continue;

                    if (ComponentKit.IsTouched(component, components2[0], GeoKits.Geometry_Tolerance_10))
                    {
                        DeductionObject(i, o, component,
                            GetDefOrCustValue(component, ZhuangShiManager.DecutVolumeIntersectSurfaceAzv),
                            room, ZhuangShiManager.DecutVolumeIntersectSurfaceAzvName);

                        DeductionObject(i, o, component,
                            GetDefOrCustValue(component, ZhuangShiManager.DecutFaceAreaIntersectSurfaceAzv),
                            room, ZhuangShiManager.DecutFaceAreaIntersectSurfaceAzvName);
                    }

                    if (ComponentKit.IsTouched(component, components4W[0], GeoKits.Geometry_Tolerance_10))
                    {
                        DeductionObject(i, o, component,
                            GetDefOrCustValue(component, ZhuangShiManager.DecutVolumeIntersectSurfaceAzv),
                            room, ZhuangShiManager.DecutVolumeIntersectSurfaceAzvName + "定义扣减");

                        DeductionObject(i, o, component,
                            GetDefOrCustValue(component, ZhuangShiManager.DecutFaceAreaIntersectSurfaceAzv),
                            room, ZhuangShiManager.DecutFaceAreaIntersectSurfaceAzvName + "定义扣减");
                    }

                    foreach (var component4F in components4F)
                    {
                        if (ComponentKit.IsTouched(component, component4F, GeoKits.Geometry_Tolerance_10))
                        {
                            DeductionObject(i, o, component,
                                GetDefOrCustValue(component, ZhuangShiManager.DecutVolumeIntersectSurfaceAzv),
                                room, ZhuangShiManager.DecutVolumeIntersectSurfaceAzvName + "管控扣减");

                            DeductionObject(i, o, component,
                                GetDefOrCustValue(component, ZhuangShiManager.DecutFaceAreaIntersectSurfaceAzv),
                                room, ZhuangShiManager.DecutFaceAreaIntersectSurfaceAzvName + "管控扣减");

                            // Stopping at the first touching wall-mid component keeps this third
                            // pair to at most one per room and component, even when several
                            // wall-mid components touch it.
                            break;
                        }
                    }
                }
            }
        }
    }
}
