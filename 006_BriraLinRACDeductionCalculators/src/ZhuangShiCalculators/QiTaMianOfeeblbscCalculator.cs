/*
 * Deducts formwork, total softpacking and counter-top consumption, in every room, for filtered
 * components that IsContinue accepts against the first soft-inner deduct component. Components for
 * which GetTao is true are checked by their UUID combined with their backup UUID, and their
 * counter-top consumption goes through a DeductionObject call built from length, face area and
 * volume. The others are checked by component and use a third DeductionComponentObject call. After
 * all rooms are done, a new QiTaMianOfeebqscCalculator runs on the same options and result, so its
 * deductions and increases are added to the same InterResult.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMianOfeeblbsc, "OFEBLBSC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianOfeeblbscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            IList<ModelInstance> components1 = i.GetFilterComponents(ZhuangShiManager.ModelInstanceSelectors);
            // Only element 0 is used, so the selector must return at least one instance.
            IList<ModelInstance> components2 = i.GetDeductComponents(LandScope.RoomSoftInnerSelector);

            foreach (var room in i.Rooms)
            {
                foreach (var component in components1)
                {
                    if (component.PositionLine == null)
                        continue;

                    if (GetTao(component))
                    {
                        if (IsContinue(GetUUID(component) + GetUUIDBackup(component), components2[0]) &&
                            IsContinue(GetUUID(component) + GetUUIDBackup(component), components2[0]))
                        {
                            DeductionComponentObject(i, o, room, component, GetDefOrCustValue(component,
                                ZhuangShiManager.DecutFormwork));
                            DeductionComponentObject(i, o, room, component, GetDefOrCustValue(component,
                                ZhuangShiManager.DecutTotalSoftpacking));

                            // The UUID is passed with length, face area and volume values read
                            // separately from the component, all recorded under the counter-top
                            // consumption key.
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
                        if (IsContinue(component, components2[0]) &&
                            IsContinue(component, components2[0]))
                        {
                            DeductionComponentObject(i, o, room, component, GetDefOrCustValue(component,
                                ZhuangShiManager.DecutFormwork));
                            DeductionComponentObject(i, o, room, component, GetDefOrCustValue(component,
                                ZhuangShiManager.DecutTotalSoftpacking));

                            DeductionComponentObject(i, o, room, component, GetDefOrCustValue(component,
                                ZhuangShiManager.DecutCounterTopConsumption));
                        }
                    }
                }
            }

            (new QiTaMianOfeebqscCalculator()).DedcutCompoent(i, o);
        }
    }
}
