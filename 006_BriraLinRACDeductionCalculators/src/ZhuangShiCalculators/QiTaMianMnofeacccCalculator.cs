/*
 * Deducts volume and face area for components that lie wholly inside a room. For every room, each
 * filtered component whose 10mm tessellated position outline is completely inside the room outline
 * gets a volume deduction followed by a face area deduction. Components with no position line are
 * skipped. Every room is tested against every component, so a component inside two overlapping
 * room outlines is deducted in both.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMianMnofeaccc, "MNOFEACCC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofeacccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // The component list is fetched once before the loops, so the same filtered set is
            // tested against each room.
            IList<ModelInstance> components = i.GetFilterComponents(ZhuangShiManager.ModelInstanceSelectors);

            foreach (var room in i.Rooms)
            {
                foreach (var component in components)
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
                }
            }
        }
    }
}
