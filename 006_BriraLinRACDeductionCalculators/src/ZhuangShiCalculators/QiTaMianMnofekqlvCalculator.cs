/*
 * Deducts area and face area amounts for components selected by IsQlMnofek. The set of deductions
 * depends on how many times IsNotOutIntersectCount says the component meets the room against the
 * first bottom face of the first room-inner deduct component. Some deductions are made with the
 * component's Height temporarily stored in a replace attribute, which is cleared again before the
 * next component.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMianMnofekqlv, "MNOFEKQLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofekqlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            IList<ModelInstance> components1 = i.GetFilterComponents<ModelInstance>(c => IsQlMnofek(c));
            IList<ModelInstance> components2 = i.GetDeductComponents(LandScope.RoomInnerSelector)[0].Children.Where(c => c.Type == ComponentType.FaceBottom).ToList();

            foreach (var room in i.Rooms)
            {
                foreach (var component in components1)
                {
                    if (component.PositionLine == null)
                        continue;

                    // Height is unboxed for every component with a position line, before the count
                    // is known, so it must hold a boxed double.
                    double hight = (double)component.Attributes[ZhuangShiManager.Height];

                    // Counts of 1, 2 and 3 select different deductions; any other count, including
                    // 0, deducts nothing.
                    var cnt = IsNotOutIntersectCount(component, room, components2[0], GetUUID(component));
                    if (cnt == 1)
                    {
                        DeductionObject(room, i, o, component, ZhuangShiManager.DecutAreaIntersectSurfaceQlmnofek, GetName(component));

                        // ReplaceVolume holds the height only around the next DeductionObject
                        // call, which is made under the name with a suffix appended.
                        component.Attributes[ZhuangShiManager.ReplaceVolume] = hight;
                        DeductionObject(room, i, o, component, ZhuangShiManager.DecutAreaIntersectSurfaceQlmnofek, GetName(component) + "定义扣减体积");

                        component.Attributes[ZhuangShiManager.ReplaceVolume] = null;
                    }
                    else if (cnt == 2)
                    {
                        DeductionObject(room, i, o, component, ZhuangShiManager.DecutFaceAreaIntersectSurfaceQlmnofek, GetName(component));

                        component.Attributes[ZhuangShiManager.ReplaceFaceArea] = hight;
                        DeductionObject(room, i, o, component, ZhuangShiManager.DecutFaceAreaIntersectSurfaceQlmnofek, GetName(component) + "定义扣减体积");

                        // At this point ReplaceFaceArea and ReplaceVolume both hold the height for
                        // the third call.
                        component.Attributes[ZhuangShiManager.ReplaceVolume] = hight;
                        DeductionObject(room, i, o, component, ZhuangShiManager.DecutAreaIntersectSurfaceQlmnofek, "地面扣减装饰面积");
                    }
                    else if (cnt == 3)
                    {
                        DeductionObject(room, i, o, component, ZhuangShiManager.DecutFaceAreaIntersectSurfaceQlmnofek, GetName(component));
                    }

                    // Clearing both attributes here, whatever the count, stops a height set for
                    // one room from reaching the next room's calls.
                    component.Attributes[ZhuangShiManager.ReplaceVolume] = null;
                    component.Attributes[ZhuangShiManager.ReplaceFaceArea] = null;
                }
            }
        }
    }
}
