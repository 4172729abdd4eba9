/*
 * Works in two passes. First, for every room, filtered components that IsContinue accepts against
 * the first soft-inner deduct component get formwork, total softpacking and counter-top
 * consumption deducted. Components for which GetTao is true must also intersect the room against
 * the first wall-top-inner component and are checked by their UUID joined with itself. Then, per
 * room, it adds route, object and length increases. These are built from the first instance for
 * QiTaMianOfeebqscSelector, the first RoomSurfaceSelector and RoomDecStructureSelector deduct
 * components, and the first wall-top-inner component.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMianOfeebqsc, "OFEBQSC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianOfeebqscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            IList<ModelInstance> components1 = i.GetFilterComponents(ZhuangShiManager.ModelInstanceSelectors);
            IList<ModelInstance> components2 = i.GetDeductComponents(LandScope.RoomSoftInnerSelector);
            // This list is also used in the increase pass below, where element 0 feeds
            // IncreaseLength.
            IList<ModelInstance> components3 = i.GetDeductComponents(LandScope.RoomWallTopInnerSelector);

            foreach (var room in i.Rooms)
            {
                foreach (var component in components1)
                {
                    if (component.PositionLine == null)
                        continue;

                    if (GetTao(component))
                    {
                        if (IsIntersectAny(component, room, components3[0]) && (
                            IsContinue(GetUUID(component) + GetUUID(component), components2[0]) ||
                            IsContinue(GetUUID(component) + GetUUID(component), components2[0])))
                        {
                            DeductionComponentObject(i, o, room, component, GetDefOrCustValue(component,
                                ZhuangShiManager.DecutFormwork));
                            DeductionComponentObject(i, o, room, component, GetDefOrCustValue(component,
                                ZhuangShiManager.DecutTotalSoftpacking));

                            DeductionObject(room, i, o,
                                GetUUID(component),
                                GetDefOrCustValue(component, ZhuangShiManager.Length),
                                GetDefOrCustValue(component, DecutFaceArea),
                                GetDefOrCustValue(component, DecutVolume),
                                ZhuangShiManager.DecutCounterTopConsumption);
                        }
                    }
                    else
                    {
                        // Counter-top consumption is deducted through DeductionObject in both
                        // branches, with the UUID, length, face area and volume taken from the
                        // component.
                        if (IsContinue(component, components2[0]) ||
                            IsContinue(component, components2[0]))
                        {
                            DeductionComponentObject(i, o, room, component, GetDefOrCustValue(component,
                                ZhuangShiManager.DecutFormwork));
                            DeductionComponentObject(i, o, room, component, GetDefOrCustValue(component,
                                ZhuangShiManager.DecutTotalSoftpacking));

                            DeductionObject(room, i, o,
                                GetUUID(component),
                                GetDefOrCustValue(component, ZhuangShiManager.Length),
                                GetDefOrCustValue(component, DecutFaceArea),
                                GetDefOrCustValue(component, DecutVolume),
                                ZhuangShiManager.DecutCounterTopConsumption);
                        }
                    }
                }
            }

            // Element 0 is taken from each of these three lists, so each selector must return at
            // least one instance or indexing fails.
            ModelInstance surfaceInstance = i.GetModelInstanceForCalculate(LandScope.QiTaMianOfeebqscSelector)[0];
            IList<ModelInstance> components5 = i.GetDeductComponents(LandScope.RoomSurfaceSelector); // 装饰面层
            IList<ModelInstance> components6 = i.GetDeductComponents(LandScope.RoomDecStructureSelector); // 装饰构造层

            // 装饰面
            foreach (var room in i.Rooms)
            {
                // The increase pass runs only after every deduction above, once per room, calling
                // IncreaseRoute before the two IncreaseObject calls and IncreaseLength.
                IncreaseRoute(room, i);
                IncreaseObject(room, i, surfaceInstance, components5[0]);
                IncreaseObject(room, i, surfaceInstance, components6[0]);
                // Length is increased from the structure component against the first
                // wall-top-inner component using the HostIncl_100 tolerance.
                IncreaseLength(room, i, surfaceInstance, components6[0], components3[0], GeoKits.Geometry_Tolerance_HostIncl_100);
            }
        }
    }
}
