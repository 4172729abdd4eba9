/*
 * Deducts intersect-surface volume and face area for components selected by IsGlMnofek, using the
 * bottom faces of the first room-inner deduct component, the wall-mid deduct components and the
 * floor deduct components. A component intersecting the room against the first bottom face is
 * deducted directly unless it touches the first wall-mid component. If it does touch it, the
 * component is deducted only when it also touches the first floor component and at least two
 * wall-mid components, and a per-component attempt counter is kept in its attributes. A component
 * that instead intersects the room against the first floor component is deducted only when it
 * touches both the first wall-mid component and the first bottom face.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMianMnofekglv, "MNOFEKGLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofekglvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            IList<ModelInstance> components1 = i.GetFilterComponents<ModelInstance>(c => IsGlMnofek(c));
            // Only children of type FaceBottom are kept, and only the first of them is used below;
            // element 0 of the room-inner, wall-mid and floor lists must also exist.
            IList<ModelInstance> components2 = i.GetDeductComponents(LandScope.RoomInnerSelector)[0].Children.Where(c => c.Type == ComponentType.FaceBottom).ToList();
            IList<ModelInstance> components4W = i.GetDeductComponents(LandScope.RoomWallMidSelector);
            IList<ModelInstance> components4F = i.GetDeductComponents(LandScope.RoomFloorSelector);

            foreach (var room in i.Rooms)
            {
                foreach (var component in components1)
                {
                    if (component.PositionLine == null)
                        continue;

                    if (IsIntersectMng( component, room, components2[0]))
                    {
                        if (!ComponentKit.IsTouched(component, components4W[0], GeoKits.Geometry_Tolerance_10))
                        {
                            DeductionComponentObject(i, o, room, component, GetDefOrCustValue(component,
                                ZhuangShiManager.DecutVolumeIntersectSurfaceGlmnofek));
                            DeductionComponentObject(i, o, room, component, GetDefOrCustValue(component,
                                ZhuangShiManager.DecutFaceAreaIntersectSurfaceGlmnofek));
                        }
                        else
                        {
                            // The counter lives on the component, so it carries over from room to
                            // room; a missing value counts as 0, and a present one must be a boxed
                            // int for the cast below.
                            object twicount = component.Attributes[TwiceIntersectCount];
                            twicount = twicount == null ? 0 : twicount;
                            if ((int)twicount < TwiceMaxCount && 
                                ComponentKit.IsTouched(component, components4F[0], GeoKits.Geometry_Tolerance_10))
                            {
                                var inc = 0;

                                foreach (var component4 in components4W)
                                {
                                    if (ComponentKit.IsTouched(component, component4, GeoKits.Geometry_Tolerance_10))
                                    {
                                        inc += 1;

                                        // The second touching wall-mid component triggers the
                                        // deduction; for example, touches at the first and third
                                        // wall-mid entries give inc 1 then 2, deduct, and stop the
                                        // scan.
                                        if (inc == 2)
                                        {
                                            DeductionComponentObject(i, o, room, component, GetDefOrCustValue(component,
                                                ZhuangShiManager.DecutVolumeIntersectSurfaceGlmnofek));
                                            DeductionComponentObject(i, o, room, component, GetDefOrCustValue(component,
                                                ZhuangShiManager.DecutFaceAreaIntersectSurfaceGlmnofek));

                                            // The counter is stored back unchanged, which turns a
                                            // missing value into an explicit 0.
                                            component.Attributes[TwiceIntersectCount] = twicount;
                                            break;
                                        }
                                    }
                                }

                                if (inc < 2)
                                {
                                    // With fewer than two touches the counter rises by one; once
                                    // it reaches TwiceMaxCount, later rooms skip this check for
                                    // the component.
                                    component.Attributes[TwiceIntersectCount] = ((int)twicount + 1);
                                }
                            }
                        }
                    }
                    else if (IsIntersectMng(component, room, components4F[0]))
                    {
                        if (ComponentKit.IsTouched(component, components4W[0], GeoKits.Geometry_Tolerance_10) &&
                            ComponentKit.IsTouched(component, components2[0], GeoKits.Geometry_Tolerance_10))
                        {
                            DeductionComponentObject(i, o, room, component, GetDefOrCustValue(component,
                                ZhuangShiManager.DecutVolumeIntersectSurfaceGlmnofek));
                            DeductionComponentObject(i, o, room, component, GetDefOrCustValue(component,
                                ZhuangShiManager.DecutFaceAreaIntersectSurfaceGlmnofek));
                        }
                    }
                }
            }
        }
    }
}
