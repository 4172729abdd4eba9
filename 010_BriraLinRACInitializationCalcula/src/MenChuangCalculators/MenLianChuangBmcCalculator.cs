/*
 * Finds the outline curves of a face for an element by walking its FEM result views. Each view
 * must pass through fixed label, condition and contour identifiers with a non-flat contour. Only
 * elements whose orientation has zero X and Z go on to pick a 2D analysis location. That
 * location's face and the result faces at the contour minimum go to ZoomChuangFace, which accepts
 * only a neighbour touching below in Y. The last view reaching that call decides the outcome,
 * which is reported as Fail or as Success with curve identities.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Template, "BMC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MenLianChuangBmcCalculator : MenChuangCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            var ins = (BuildingElement)options.Ins;
            var ids = ins.GetRealIdentifiers();
            IList<ICurve> curves = null;
            // Views lacking a named identifier, with another condition label name, or with equal
            // contour max and min are skipped. For example, a max and min of 2.5 and 2.5 cause a
            // skip.
            foreach (var femView in ids.Where(d => d.IdentifierType == IdentifierType.FemResView).OfType<FemResViewId>())
            {
                var label = femView.GetLabelId("LABEL00");
                if (label == null)
                {
                    continue;
                }
                var condition = label.GetConditionId("CONDITION00");
                if (condition == null || condition.LabelName!="指定值")
                {
                    continue;
                }
                var contour = condition.GetContourId("CONTOUR00");
                if (contour == null||contour.MaxValueRaw-contour.MinValueRaw==0)
                {
                    continue;
                }

                // This test uses X and Z, where the other outline calculator uses X and Y. Both
                // are exact float comparisons.
                if (ins.Orientation.X == 0 && ins.Orientation.Z == 0)
                {
                    // The centre Y is computed once so the location lookup can compare each
                    // candidate against it.
                    var posY = ins.Location.ToCneterYPoint().Y;
                    // The location must match the centre Y exactly and lie within 0.5 on X. If no
                    // location matches, the view is skipped. Candidate faces are result faces
                    // whose value is within 0.001 of the contour minimum.
                    var location = ids.OfType<AnalysisLocation2DId>().FirstOrDefault(l => (l.LocationRaw.Y == posY && Math.Abs(l.LocationRaw.X - ins.Location.ToCenterXPoint().X) < 0.5));
                    if (location == null)
                    {
                        continue;
                    }
                    // This overwrites any earlier view's curves, and it writes null when no face
                    // touches below within 0.0001. The 0 is passed as height.
                    curves = ZoomChuangFace(location.FaceId.ToPhysicalFace(), ids.OfType<ResFaceId>().Where(p => p.OwnergeometryType == DB.Element.Types.OwnerGeometryType.Face && Math.Abs((double)p.ValueRaw - contour.MinValueRaw) < 0.001).Select(c => c.OwnerFaceId.ToPhysicalFace()).ToList(), 0);
                }
            }

            // With no curves, a Fail result is returned with the message, null value and the
            // element's relation ids.
            if (curves == null)
            {
                return new InterResult()
                {
                    State = OpResult.Fail,
                    TransactionName = "Calculate" + MenChuangPropertyNames.BMC,
                    RelationIDs = ins.GetRelationIds(),
                    Value = null,
                    Message = "未找到该窗框面"
                };
            }

            return new InterResult()
            {
                State = OpResult.Success,
                TransactionName = "Calculate" + MenChuangPropertyNames.BMC,
                RelationIDs = ins.GetRelationIds(),
                Value = curves.Select(c=>c.ToRacCurve().ToRacIndentity()).ToList(),
                Message = ""
            };
        }
    }
}
