/*
 * Finds the outline curves of a face for an element by walking its FEM result views. Each view
 * must lead through fixed label, condition and contour identifiers. Only when the element's
 * orientation has zero X and Y is a 2D analysis location picked. That location's face, plus the
 * result faces matching the contour minimum, is passed to ZoomMenFace. The last view to reach that
 * call decides the curves. The method reports failure when none exist and otherwise turns each
 * curve into an identity.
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
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Template, "BM")]
    public class MenLianChuangBmCalculator : MenChuangCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            var ins = (BuildingElement)options.Ins;
            var ids = ins.GetRealIdentifiers();
            IList<ICurve> curves = null;
            // A view is skipped with continue when any of the three named identifiers is missing,
            // when the condition's label name differs, or when the contour has no range.
            foreach (var femView in ids.Where(d => d.IdentifierType == IdentifierType.FemResView).OfType<FemResViewId>())
            {
                var label = femView.GetLabelId("LABEL00");
                if (label == null)
                {
                    continue;
                }
                var condition = label.GetConditionId("CONDITION00");
                if (condition == null || condition.LabelName != "指定值")
                {
                    continue;
                }
              var contour = condition.GetContourId("CONTOUR00");
                // A contour whose MaxValueRaw and MinValueRaw are both 3.0 has zero range, so the
                // view is skipped.
                if (contour == null || contour.MaxValueRaw - contour.MinValueRaw == 0)
                {
                    continue;
                }

                // The comparisons are exact, so an orientation such as (0.0000001, 0, 1) skips
                // this branch and leaves curves unchanged.
                if (ins.Orientation.X == 0 && ins.Orientation.Y == 0)
                {
                    // The location is matched only on an exact centre X; if none matches, this view
                    // is skipped. Candidate faces are result faces with values within 0.001 of
                    // the contour minimum.
                    var location = ids.OfType<AnalysisLocation2DId>().FirstOrDefault(d => d.LocationRaw.X == ins.Location.ToCenterXPoint().X);
                    if (location == null)
                    {
                        continue;
                    }
                    // Each pass here overwrites curves, so a later view whose search finds no
                    // neighbour sets it back to null. The trailing 0 is passed as height.
                    curves=  ZoomMenFace(location.FaceId.ToPhysicalFace(), ids.OfType<ResFaceId>().Where(p => p.OwnergeometryType == DB.Element.Types.OwnerGeometryType.Face && Math.Abs((double)p.ValueRaw - contour.MinValueRaw) < 0.001).Select(c => c.OwnerFaceId.ToPhysicalFace()).ToList(), 0);
                }
            }

            // A null value means no view produced an outline. A Fail result carrying the message
            // and no value is returned.
            if (curves == null)
            {
                return new InterResult()
                {
                    State = OpResult.Fail,
                    TransactionName = "Calculate" + MenChuangPropertyNames.BM,
                    RelationIDs = ins.GetRelationIds(),
                    Value = null,
                    Message = "未找到该窗框面"
                };
            }

            return new InterResult()
            {
                State = OpResult.Success,
                TransactionName = "Calculate" + MenChuangPropertyNames.BM,
                RelationIDs = ins.GetRelationIds(),
                Value = curves.Select(c => c.ToRacCurve().ToRacIndentity()).ToList(),
                Message = ""
            };
        }
    }
}
