/*
 * Supplies shared geometry steps for deduction calculators: choosing the components to deduct,
 * growing a solid outward across its faces, and adding an averaged length to a cut parameter.
 * ExtensionZhuSolid walks each large face's edges and grows the solid through ExtensionFace or,
 * failing that, a split by an assist face. It folds every step into both a running solid and a
 * clipped copy of the instance's segment solid. TiaoJiZhuanMoProcessor writes into the instance it
 * is given.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;


namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 转模扣减专用扣减计算器
    /// </summary>
    public partial class BaseZhuanMoDeductionCalculators : BaseDeductionCalculator
    {
        /// <summary>
        /// 获取要扣减的构件
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions options)
        {
            // Unlike the LouTi calculators, there is no fallback search, so if no host-related
            // "QT" component's Name contains "主墩" (case-sensitive) an empty list is returned.
            return options.Context.MainComponent.GetHostRelatedComponentInFamilyClassifiedAs("QT").
                 Where(a => a.Name.Contains("主墩")).ToList();
        }

        /// <summary>
        /// Reassigns solid after each edge, so later edges extend the already-extended shape; the
        /// result is the input solid grown across faces of area above 1, merged with the segment
        /// solid.
        /// </summary>
        protected ISolid ExtensionZhuSolid(ModelInstance instance, IList<IFace> faces, ISolid solid)
        {
            var segmentSolid = instance.GetTotalSegmentSolid();
            foreach (var face in faces.Where(face => face.Area > 1))
            {
                // Only edges whose reference face is the face being walked are used, and edges
                // with no curve on that face are skipped.
                foreach (var edge in face.EdgeLoops.Double().SelectMany(GetEdges))
                {
                    var tmpFace = edge.GetReferenceData().Face;
                    ISolid d;
                    var ca = edge.AsCurveInFace(face);
                    if (ca == null) continue;
                    var edgeLength = ca.Length();
                    var onSameFace = tmpFace == face;
                    if (!onSameFace) continue;
                    // Since tmpFace equals face here and face.Area exceeds 1, the area formula
                    // always replaces this 10% default, and smallerArea is face.Area. For example,
                    // area 10 and edge length 2 give 10*0.05/2 = 0.25, which the floor below
                    // raises to 200/304.8 ≈ 0.656.
                    var extensionDistance = edgeLength * 0.1;
                    if (face.Area > 0 && tmpFace.Area > 0)
                    {
                        var smallerArea = face.Area < tmpFace.Area ? face.Area : tmpFace.Area;
                        extensionDistance = smallerArea * 0.05 / edgeLength;
                    }
                    if (extensionDistance < 200 / 304.8)
                        extensionDistance = 200 / 304.8;
                    // When no open contour hits the solid, the solid is split by an assist face
                    // along the edge curve instead; an assist face more than 5000 from the face
                    // origin is first moved 5000 against the face normal.
                    if (!ExtensionFace(face, solid, extensionDistance, out d))
                    {
                        var tmpf = CreateAssistFace(face, solid);
                        var assistOffset = tmpf.Location.Origin.DistanceTo(face.Location().Origin);
                        if (assistOffset > 5000)
                        {
                            tmpf = tmpf.CreateTranslate(face.Location().Normal * -5000);
                        }
                        if (tmpf == null)
                            break;
                        d = solid.CreateSplit(tmpf, ca);
                    }
                    // Order matters: the extension is merged with the current solid, the segment
                    // solid is clipped by that merge, and the merge becomes the solid for the next
                    // edge.
                    d = d.CreateUnion(solid);
                    segmentSolid = segmentSolid.CreateIntersection(d);
                    solid = d;
                }
            }
            solid = segmentSolid.CreateUnion(solid);
            return solid;
        }

        private bool Compare(IFace first, IFace second)
        {
            return true;
        }
        /// <summary>
        /// Tries each open contour of f in turn and stops at the first one whose approach query
        /// against s reports a hit. That contour is extruded along the face normal by the hit
        /// distance plus d, and o is that extrusion intersected with its union with s. Returns
        /// false, with o set to null, when no contour hits.
        /// </summary>
        private bool ExtensionFace(IFace f, ISolid s, double d, out ISolid o)
        {
            ISolid ss;
            foreach (var i in SplitOpenFaceContours(f))
            {
                var ans = s.CalculateFirstApproachAnswer(i, new double?[] { null, 5.0 / 304.8 });
                if (ans == null || !ans.IsHitResult) continue;
                ss = i.CreateExtrusion(f.Location().Normal, ans.HitDistance + d);
                o = ss.CreateUnion(s);
                o = ss.CreateIntersection(o);
                return true;
            }
            o = null;
            return false;
        }
        private ISolid CreateOffsetSolid(IFace face, double offset)
        {
            var ids = SplitOpenFaceContours(face).Select(f =>
                System.Tuple.Create(f.Location().Normal, f.Location().Origin.CreateTranslate(f.Location().Normal * offset)));
            var ans = ids.Select(f => f.Item2.DistanceTo(face) + 1).Max();
            var s = face.CreateExtrusion(face.Location().Normal, ans);
            var s1 = s.GetRepersentFace(face.Location().Normal);
            foreach (var id in ids)
            {
                s = s.CreateIntersection(s1.CreateOffset(id.Item1, id.Item1 * offset));
            }
            s = face.CreateExtrusion(face.Location().Normal, s.GetBoundingBox());
            return s;
        }
        private IList<int> GetSameLengthCurveIndexes(IList<ICurve> curves)
        {
            var o = curves.OrderByDescending(f => f.Length()).ToList();
            var s = new List<int>();
            do
            {
                if (o.Count == 0)
                    return s;
                var ss = o.Take(1).Select(f => f.Length()).Max();
                var ass = o.Where(f => System.Math.Abs(ss - f.Length()) < 0.001).ToList();
                s.AddRange(from ss1 in ass from ss2 in ass where ss1 != ss2 select o.IndexOf(ss1));
                foreach (var f in ass)
                {
                    o.Remove(f);
                }
            }
            while (true);
        }
        /// <summary>
        /// 转模扣减处理
        /// </summary>
        protected void TiaoJiZhuanMoProcessor(ISolid solid, ModelInstance instance)
        {
            // Geometry ids of the open contours on the faces facing +X and -X; an edge is dropped
            // below only if its key is in both sets.
            var c1 =
                SplitOpenFaceContours(solid.GetRepersentFace(new XYZ(1, 0, 0)))
                .Select(f => f.GetReferenceData().GeometryObjectUniqueId);
            var c2 =
                SplitOpenFaceContours(solid.GetRepersentFace(new XYZ(-1, 0, 0)))
                .Select(f => f.GetReferenceData().GeometryObjectUniqueId);
            var top = solid.GetRepersentFace(new XYZ(0, 0, 1));
            var bottom = solid.GetRepersentFace(new XYZ(0, 0, -1));
            // Grouping by GetSameCurveID takes each edge key once per face; the kept keys are then
            // turned into curves on the top face.
            var edges =
                new[] {top, bottom}.SelectMany(f => f.EdgeLoops.Double().SelectMany(GetEdges).Grouping(GetSameCurveID).Select(a => a.Key));
            var edgess = edges.Except(edges.Intersect(c1).Intersect(c2)).Select(f => f.AsCurveInFace(top));
            var s = new List<double>();
            foreach (var ean in edgess)
            {
                s.AddRange(instance.Mass.AnalysisIntergration(t =>
                        ean.CreateTransformed(XYZ.BasisZ.CreateMultiply(t)).DistanceTo(XYZ.Zero)));
            }
            // Adds the mean of all collected values, for example 1.0, 2.0 and 3.0 add 2.0; with no
            // values "长" is left unchanged and no division by zero occurs.
            if (s.Count > 0)
                instance.CutParameters["长"] += s.Sum() / s.Count;
        }
    }
}
