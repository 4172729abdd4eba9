/*
 * Builds a four-curve outline between a face and a neighbouring face beside it along Y, for the
 * calculators that derive from this class. Each protected method picks the first candidate face
 * that meets two tests: its bounding box lies directly beside the given face in Y, and the curve
 * list from GetEdgeAsCurveLoops(0) has the same count. The method then returns the first curve of
 * each face plus two straight lines joining their matching endpoints. Both methods return null
 * when no candidate qualifies, so callers must test the result.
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
    public abstract class MenChuangCommonCalculator : BaseCalculator
    {
        /// <summary>
        /// Only a neighbour below the face is accepted. Its Max.Y must be at or under the face's
        /// Min.Y and differ from it by at most 0.0001, so the two faces practically touch.
        /// </summary>
        protected IList<ICurve> ZoomChuangFace(IFace face,IList<IFace> faces, double height)
        {
            var curves = face.GetEdgeAsCurveLoops(0);
            var box = face.GetModelBoundingBox();

            var otherFace = faces.FirstOrDefault(f =>
                                 {
                                     var fbox = f.GetModelBoundingBox();
                                     var fcureve = f.GetEdgeAsCurveLoops(0);

                                     return fbox.Max.Y<=box.Min.Y && Math.Abs(fbox.Max.Y-box.Min.Y)<=0.0001 && fcureve.Count == curves.Count;
                                 });

            if (otherFace == null)
            {
                return null;
            }

            // The order is this face's first curve, the neighbour's first curve, then the
            // start-to-start line and the end-to-end line.
            return new[] { curves[0], otherFace.GetEdgeAsCurveLoops(0)[0], CommonUtils.TryCreateLine(curves[0].GetEndPoint(0), otherFace.GetEdgeAsCurveLoops(0)[0].GetEndPoint(0)).ToCureve(),CommonUtils.TryCreateLine(curves[0].GetEndPoint(1), otherFace.GetEdgeAsCurveLoops(0)[0].GetEndPoint(1)).ToCureve() };
        }

        /// <summary>
        /// Unlike ZoomChuangFace, this accepts a neighbour on either side in Y with a gap of up to
        /// 0.1. For example, a face with Min.Y 5.0 and a candidate with Max.Y 4.95 pass here but
        /// fail there.
        /// </summary>
        protected IList<ICurve> ZoomMenFace(IFace face, IList<IFace> faces, double height)
        {
            var curves = face.GetEdgeAsCurveLoops(0);
            var box = face.GetModelBoundingBox();
            var otherFace = faces.FirstOrDefault(f =>
                                                 {
                                                     var fbox = f.GetModelBoundingBox();
                                                     var fcureve = f.GetEdgeAsCurveLoops(0);
                                                     return (fbox.Max.Y <= box.Min.Y && (box.Min.Y - fbox.Max.Y) <= 0.1 
                                                         || fbox.Min.Y >= box.Max.Y && (fbox.Min.Y - box.Max.Y) <= 0.1 ) && fcureve.Count == curves.Count;
                                                 });

            if (otherFace == null)
            {
                return null;
            }

            return new[] { curves[0], otherFace.GetEdgeAsCurveLoops(0)[0], CommonUtils.TryCreateLine(curves[0].GetEndPoint(0), otherFace.GetEdgeAsCurveLoops(0)[0].GetEndPoint(0)).ToCureve(), CommonUtils.TryCreateLine(curves[0].GetEndPoint(1), otherFace.GetEdgeAsCurveLoops(0)[0].GetEndPoint(1)).ToCureve() };
        }
    }
}
