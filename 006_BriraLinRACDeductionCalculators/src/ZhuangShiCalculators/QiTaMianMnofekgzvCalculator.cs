/*
 * Deducts intersect-surface volume and then face area for each filtered component with a position
 * line. This happens in every room where IsIntersectAny reports an intersection between the
 * component, the room and the first strong-inner deduct component.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMianMnofekgzv, "MNOFEKGZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofekgzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            IList<ModelInstance> components1 = i.GetFilterComponents(ZhuangShiManager.ModelInstanceSelectors);
            // Only element 0 is used below, so the selector must return at least one instance.
            IList<ModelInstance> components2 = i.GetDeductComponents(LandScope.RoomStrongInnerSelector);

            foreach (var room in i.Rooms)
            {
                foreach (var component in components1)
                {
                    if (component.PositionLine == null)
                        continue;

                    // A component meeting the test in several rooms is deducted once per room,
                    // since every room is checked against every component.
                    if (IsIntersectAny(component, room, components2[0]))
                    {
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
