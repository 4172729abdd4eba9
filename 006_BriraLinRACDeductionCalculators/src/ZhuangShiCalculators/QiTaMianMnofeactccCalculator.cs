/*
 * Assigns each filtered component to rooms by a single point. For every room, a component with a
 * position line is deducted, volume first and then face area, when the barycenter of its first
 * tessellated loop lies inside the room outline. Components without a position line are skipped.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMianMnofeactcc, "MNOFEACTCC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofeactccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            IList<ModelInstance> components = i.GetFilterComponents(ZhuangShiManager.ModelInstanceSelectors);

            foreach (var room in i.Rooms)
            {
                foreach (var component in components)
                {
                    if (component.PositionLine == null)
                        continue;

                    // Only loop 0 is used, so a component straddling two rooms is counted in each
                    // room whose outline contains that point, and a position line with an empty
                    // loop list fails here at index 0.
                    PolygonBarycenter pbcs = PolygonKit.Barycenter(component.PositionLine.TessellatedLoopList10mm[0]);

                    if (PolygonKit.IsInside(pbcs.Cent, room.TessellatedLoopList10mm))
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
