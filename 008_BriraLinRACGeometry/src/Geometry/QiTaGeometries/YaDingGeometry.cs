/*
 * Sorts the faces of a component's original solid into the bottom, top, start-tip, end-tip,
 * left-side and right-side lists of a YaDingFaces object, derives a center line from that
 * geometry, and finds the wall the component rests on. AnalysisFaces picks one of three
 * classifiers. A straight location line and an arc location curve each build a reference frame
 * from the curve. With no location curve, the solid is read through face normals, UV bounding
 * boxes and face adjacency, falling back to splitting the faces into adjacency layers grown from a
 * bottom face. Without a location curve, AnalysisCenterLine reads the StartPoint and EndPoint that
 * only the four-neighbour branch of that last classifier sets. YiFuQiang is computed once and
 * cached: among the intersecting walls with the same concrete flag, it picks the one whose plan
 * outline overlaps the plan curve the longest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BriraLin.Framework.Utils;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Geometry.Core.QiTaGeometries;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Geometry.Geometry.QiTaGeometries
{
    /// <summary>
    /// 牙顶
    /// </summary>
    class YaDingGeometry : LineComponentGeometry, IYaDingGeometry
    {
        /// <summary>
        /// Cache behind YiFuQiang; it stays null until the first read.
        /// </summary>
        private ModelInstance _yiFuQiang;

        public YaDingGeometry(ModelInstance ins)
            : base(ins)
        {

        }

        /// <summary>
        /// 依附墙
        /// </summary>
        public ModelInstance YiFuQiang
        {
            get
            {
                // The ?? assignment runs AnalysisYiFuQiang only until it yields a non-null result;
                // a null result would be recomputed on every read.
                return _yiFuQiang ?? (_yiFuQiang = AnalysisYiFuQiang());
            }
        }

        public override LineComponentFaces AnalysisFaces()
        {
            YaDingFaces faces = new YaDingFaces();
            // Whether a location curve exists decides the classifier; both fill the same faces
            // object, which is returned even when left empty, as happens when the solid is null.
            if (LocationCurve == null)
            {
                AnalysisFacesWithoutLocationCurve(faces);
            }
            else
            {
                AnalysisFacesWithLocationCurve(faces);
            }
            return faces;
        }

        /// <summary>
        /// Handles straight lines and arcs; any other curve type, or a missing solid, leaves every
        /// list empty.
        /// </summary>
        private void AnalysisFacesWithLocationCurve(YaDingFaces faces)
        {
            var solid = GetOriginalSolid();
            if (solid == null)
            {
                return;
            }
            var line = LocationCurve as ILine;
            if (line != null)
            {
                // Frame traced for a line along +X: direction (1,0,0), right = d×Z = (0,-1,0), up
                // = d×right = (0,0,-1). So for a horizontal line "up" points down, faces facing -Z
                // land in BottomFaces and faces facing +Z land in TopFaces.
                var direction = line.Direction.Normalize();
                var normal = direction.Negate();
                var rightDirection = direction.CrossProduct(XYZ.BasisZ).Normalize();
                var upDirection = direction.CrossProduct(rightDirection).Normalize();
                var downDirection = upDirection.Negate();
                foreach (var face in solid.Faces)
                {
                    var bound = face.GetBoundingBox();
                    // Each face's normal is sampled at the centre of its UV bounding box; for a
                    // planar face this is its one normal, for a curved face a single
                    // representative value.
                    var midUV = bound.Max.Add(bound.Min).Divide(2);
                    var faceNormal = face.ComputeNormal(midUV);
                    if (faceNormal.IsAlmostEqualTo(direction))
                    {
                        faces.EndTipFaces.Add(face);
                    }

                    else if (faceNormal.IsAlmostEqualTo(normal))
                    {
                        faces.StartTipFaces.Add(face);

                    }
                    else if (faceNormal.IsAlmostEqualTo(upDirection))
                    {
                        faces.BottomFaces.Add(face);

                    }
                    else if (faceNormal.IsAlmostEqualTo(downDirection))
                    {
                        faces.TopFaces.Add(face);
                    }
                    else if (faceNormal.AngleTo(rightDirection).IsSmaller(Math.PI / 2, 1e-9))
                    {
                        faces.RightSideFaces.Add(face);
                    }
                    else
                    {
                        faces.LeftSideFaces.Add(face);
                    }
                }
            }
            else
            {
                var arc = LocationCurve as IArc;
                if (arc != null)
                {
                    var firstPoint = arc.GetEndPoint(0);
                    var lastPoint = arc.GetEndPoint(1);
                    // midLineNormal is perpendicular to the end radius and to the arc normal, i.e.
                    // a tangent direction at the end point; endDirection is the same construction
                    // at the start point with the radius reversed.
                    var midLineNormal = (arc.Center - lastPoint).CrossProduct(arc.Normal).Normalize();
                    var endDirection = (firstPoint - arc.Center).CrossProduct(arc.Normal).Normalize();
                    // Worked case: for a half circle the endpoints are opposite, first − C =
                    // −(last − C), so both cross products match and both tip faces share one
                    // normal; this flag then makes the code tell the tips apart by distance.
                    var isStartTipLessThanEndTip = endDirection.IsAlmostEqualTo(midLineNormal);
                    // The side direction comes from the chord rather than a tangent, so it is one
                    // fixed vector for the whole arc; it is used only for non-planar faces.
                    var rightSideDirection = (firstPoint - lastPoint).CrossProduct(arc.Normal).Normalize();
                    // Radius crossed with tangent points along the arc normal, either way; it is
                    // flipped when its Z is greater than zero, so the result does not depend on
                    // the arc's orientation, and faces facing it go to BottomFaces.
                    var upDirection = (lastPoint - arc.Center).CrossProduct(midLineNormal).Normalize();
                    if (upDirection.Z.IsGreater(0))
                    {
                        upDirection = upDirection.Negate();
                    }
                    var downDirection = upDirection.Negate();
                    foreach (var face in solid.Faces)
                    {
                        var bound = face.GetBoundingBox();
                        var midUV = bound.Max.Add(bound.Min).Divide(2);
                        var faceNormal = face.ComputeNormal(midUV);
                        // Only planar faces are tested against the top, bottom and tip normals; a
                        // planar face matching none of these is added to no list, while every
                        // non-planar face goes to a side list.
                        var planarFace = face as IPlanarFace;
                        if (planarFace != null)
                        {
                            if (faceNormal.IsAlmostEqualTo(upDirection))
                            {
                                faces.BottomFaces.Add(face);
                            }
                            else if (faceNormal.IsAlmostEqualTo(downDirection))
                            {
                                faces.TopFaces.Add(face);
                            }
                            else if (faceNormal.IsAlmostEqualTo(midLineNormal))
                            {
                                if (isStartTipLessThanEndTip)
                                {
                                    // The plane origin nearer the arc's first point marks the
                                    // start tip; the other face with the same normal is the end
                                    // tip.
                                    var disToFirstPoint = (planarFace.Origin - firstPoint).GetLength();
                                    var disToLastPoint = (planarFace.Origin - lastPoint).GetLength();
                                    if (disToFirstPoint.IsSmaller(disToLastPoint))
                                    {
                                        faces.StartTipFaces.Add(face);
                                    }
                                    else
                                    {
                                        faces.EndTipFaces.Add(face);
                                    }
                                }
                                else
                                {
                                    // When the arc is not a half circle, the planar face facing
                                    // midLineNormal is the end tip and the one facing endDirection
                                    // is the start tip.
                                    faces.EndTipFaces.Add(face);
                                }
                            }
                            else if (faceNormal.IsAlmostEqualTo(endDirection) && !isStartTipLessThanEndTip)
                            {
                                faces.StartTipFaces.Add(face);
                            }
                        }
                        else if (faceNormal.AngleTo(rightSideDirection).IsSmaller(Math.PI / 2))
                        {
                            faces.RightSideFaces.Add(face);
                        }
                        else
                        {
                            faces.LeftSideFaces.Add(face);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works from geometry alone and also sets StartPoint and EndPoint, which
        /// AnalysisCenterLine needs when there is no location curve.
        /// </summary>
        private void AnalysisFacesWithoutLocationCurve(YaDingFaces faces)
        {
            var solid = GetOriginalSolid();
            if (solid == null)
            {
                return;
            }
            
            var allFaces = solid.Faces.ToList();
            var bottomFaces = new List<IFace>();
            foreach (var face in allFaces)
            {
                var bound = face.GetBoundingBox();
                var midUV = bound.Max.Add(bound.Min).Divide(2);
                var faceNormal = face.ComputeNormal(midUV);
                // Faces facing straight down are stored in faces.BottomFaces; faces facing
                // straight up go to the local bottomFaces list, which is later searched for the
                // face whose neighbours count as top.
                if (faceNormal.IsAlmostEqualTo(XYZ.BasisZ.Negate()))
                {
                    faces.BottomFaces.Add(face);
                }
                else if (faceNormal.IsAlmostEqualTo(XYZ.BasisZ))
                {
                    bottomFaces.Add(face);
                }
            }
            var topFaces = new List<IFace>();
            var bigBottomFace = BriraLin.RAC.Core.RevitUtilities.FaceUtils.GetTopOrBottomFace(faces.BottomFaces);
            topFaces.AddRange(BriraLin.RAC.Core.RevitUtilities.FaceUtils.GetAdjacentFaces(bigBottomFace));
            // Exactly four neighbours of the chosen bottom face means a box-like body with two
            // tips and two long sides. Any other count goes to the layered split, whose result is
            // used only when it has three layers (bottom, ring, top); otherwise only bottom faces
            // are filled.
            if (topFaces.Count != 4)
            {
                //不规则图形，拆分Solid，拉伸成Face
                var diffFaces = DifferSolidFaces(solid, faces);
                if (diffFaces != null && diffFaces.Count == 3)
                {
                    AnalysisDifferedFaces(diffFaces, faces);
                }
                return;
            }

            //开始分析上顶面
            var bigTopFaces = new List<IFace>();
            // The upward face chosen here (second argument true) goes into TopFaces itself, and
            // its neighbours mark which upward-leaning faces the loop below also counts as top.
            var bigToFace = BriraLin.RAC.Core.RevitUtilities.FaceUtils.GetTopOrBottomFace(bottomFaces, true);
            bigTopFaces.AddRange(BriraLin.RAC.Core.RevitUtilities.FaceUtils.GetAdjacentFaces(bigToFace));
            if (bigToFace != null)
            {
                //由于面不分析，使得牙顶会少一个上边的顶面，需补上
                faces.TopFaces.Add(bigToFace);
            }
            
            // With four faces sorted by area, e.g. 2, 2, 10, 10, the two 2-unit faces become the
            // start and end tips and a 10-unit face (index 2) becomes the long side that fixes the
            // left/right axis.
            var orderFaces = topFaces.OrderBy(f => f.Area).ToList();
            var startFace = orderFaces[0];
            var endFace = orderFaces[1];
            var startBound = bigBottomFace.GetBoundingBox();
            // StartPoint and EndPoint are the midpoints of the two short sides of the bottom
            // face's UV box, evaluated in 3D. Example: U 0..10 and V 0..2 give the longer U span,
            // so UV (0,1) and (10,1) are evaluated.
            if (startBound.Max.U - startBound.Min.U > startBound.Max.V - startBound.Min.V)
            {
                var startMid = CreationApplication.NewUV(startBound.Min.U, (startBound.Max.V + startBound.Min.V)/2);
                var startPoint = bigBottomFace.Evaluate(startMid);
                faces.StartPoint = startPoint;
                var endMid = CreationApplication.NewUV(startBound.Max.U, (startBound.Max.V + startBound.Min.V)/2);
                var endPoint = bigBottomFace.Evaluate(endMid);
                faces.EndPoint = endPoint;
            }
            else
            {
                var startMid = CreationApplication.NewUV((startBound.Max.U + startBound.Min.U)/2, startBound.Min.V);
                var startPoint = bigBottomFace.Evaluate(startMid);
                faces.StartPoint = startPoint;
                var endMid = CreationApplication.NewUV((startBound.Max.U + startBound.Min.U)/2, startBound.Max.V);
                var endPoint = bigBottomFace.Evaluate(endMid);
                faces.EndPoint = endPoint;
            }
            // A horizontal vector across the run: from a vertex of the start face to a vertex of
            // the end face, crossed with Z.
            var sideDirection =
                        (endFace.Triangulate().Vertices[0] - startFace.Triangulate().Vertices[0]).
                            CrossProduct(XYZ.BasisZ);
            var leftDirection = sideDirection;
            var startBoundingBox = orderFaces[2].GetBoundingBox();
            var startPointDirection =
                orderFaces[2].ComputeNormal(startBoundingBox.Max.Add(startBoundingBox.Min).Divide(2));
            // The long side face's normal is flipped, if needed, to lie within 90 degrees of that
            // vector; it is the axis for the side tests, while the start face's normal is the axis
            // for the tip tests.
            leftDirection = startPointDirection.AngleTo(sideDirection).IsSmaller(Math.PI / 2, 1e-9)
                                    ? startPointDirection
                                    : startPointDirection.Negate();
            var endDirection =
                startFace.ComputeNormal(startFace.GetBoundingBox().Max.Add(startFace.GetBoundingBox().Min).Divide(2));
            // Tests run in order: top candidates, then sides, then tips. Faces leaning toward
            // leftDirection are stored as right-side faces and opposite ones as left-side faces. A
            // face at exactly 90 degrees to both axes, such as a flat bottom, matches nothing
            // here.
            for (int i = 0; i < allFaces.Count; i++)
            {
                var bound = allFaces[i].GetBoundingBox();
                var midUV = bound.Max.Add(bound.Min).Divide(2);
                var faceNormal = allFaces[i].ComputeNormal(midUV);
                if (IsInTheList(bigTopFaces, allFaces[i]) && faceNormal.Z.IsGreater(0))
                {
                    faces.TopFaces.Add(allFaces[i]);
                }
                else if (faceNormal.AngleTo(leftDirection).IsSmaller(Math.PI / 2, 1e-9))
                {
                    faces.RightSideFaces.Add(allFaces[i]);
                }
                else if (faceNormal.AngleTo(leftDirection.Negate()).IsSmaller(Math.PI / 2, 1e-9))
                {
                    faces.LeftSideFaces.Add(allFaces[i]);
                }
                else if (faceNormal.AngleTo(endDirection).IsSmaller(Math.PI / 2, 1e-9))
                {
                    faces.StartTipFaces.Add(allFaces[i]);
                }
                else if(faceNormal.AngleTo(endDirection.Negate()).IsSmaller(Math.PI / 2, 1e-9))
                {
                    faces.EndTipFaces.Add(allFaces[i]);
                }
            }
            // The two end faces are added after the loop unless the loop already put them in the
            // matching tip list.
            if (!IsInTheList(faces.StartTipFaces, startFace))
            {
                faces.StartTipFaces.Add(startFace);
            }
            if (!IsInTheList(faces.EndTipFaces, endFace))
            {
                faces.EndTipFaces.Add(endFace);
            }
        }
        
        protected override ICurve AnalysisCenterLine()
        {
            var solid = GetOriginalSolid();
            if (solid == null)
            {
                return null;
            }
            // A location curve is used as is through the base class; the solid check above still
            // returns null first when there is no solid.
            if (LocationCurve != null)
            {
                return base.AnalysisCenterLine();
            }
            var faces = Faces as YaDingFaces;
            if (faces != null)
            {
                // StartPoint and EndPoint are set only by the four-neighbour branch of the face
                // analysis, so bodies classified any other way get no center line here.
                if (faces.StartTipFaces == null || faces.EndTipFaces == null || faces.StartPoint == null ||
                    faces.EndPoint == null)
                {
                    return null;
                }
                var line = CreationApplication.NewLineBound(faces.StartPoint, faces.EndPoint);
                // Worked case for a run along +X: normal = (0,-1,0) and rightSide =
                // (1,0,0)×(0,1,0) = (0,0,1), so the plane is horizontal through StartPoint and the
                // solid is projected along Z into its plan outline. A zero result falls back to X.
                var normal = line.Direction.CrossProduct(XYZ.BasisZ).Normalize();
                var rightSide = line.Direction.CrossProduct(normal.Negate()).Normalize();
                if (rightSide.IsAlmostEqualTo(XYZ.Zero))
                {
                    rightSide = XYZ.BasisX;
                }
                var along = faces.StartPoint;
                var plane = CreationApplication.NewPlane(rightSide, along);
                var faceProjected = BriraLin.RAC.Core.RevitUtilities.SolidOperationUtils.SolidProjectToFace(solid, plane, rightSide);
                if (faceProjected == null || faceProjected.EdgeLoops.IsEmpty)
                {
                    return null;
                }
                var edgies = faceProjected.EdgeLoops.GetItem(0);
                // Edges of the outline's first loop sorted by length; at least four are required.
                var edges = edgies.OfType<IEdge>().OrderBy(e => e.ApproximateLength).ToList();
                if (edges.Count < 4)
                {
                    return null;
                }

                var theSecondLongMiddlePoint = edges[edges.Count - 2].Evaluate(0.5);
                var theLongestMiddlePoint = edges[edges.Count - 1].Evaluate(0.5);
                // The average of the midpoints of the two longest edges, the long inner and outer
                // sides of the outline, gives a point in the middle of the body. If it lies on the
                // start-end line, the line is returned; otherwise an arc is fitted through start,
                // end and that point.
                var middlePoint = (theSecondLongMiddlePoint + theLongestMiddlePoint)/2;
                if(BriraLin.RAC.Core.RevitUtilities.XYZUtils.IsCollinear(faces.StartPoint, faces.EndPoint, middlePoint))
                {
                    return line;
                }
                else
                {
                    return CreationApplication.NewArc(faces.StartPoint, faces.EndPoint, middlePoint);
                }
            }
            return null;
        }

        /// <summary>
        /// Membership test that uses each face's IsEquals method rather than the list's own lookup.
        /// </summary>
        private bool IsInTheList(IEnumerable<IFace> list, IFace f)
        {
            return list.Any(face => face.IsEquals(f));
        }

        #region 拆分面

        /// <summary>
        /// One face in the layered split, together with the faces of the next layer that were first
        /// found from it.
        /// </summary>
        internal class LinkedFace
        {
            public LinkedFace()
            {
                NeighbourFaces = new List<IFace>();
            }
            public IFace SourceFace { get; set; } 
            public IList<IFace> NeighbourFaces { get; set; }
        }
        
        /// <summary>
        /// Layer 0 holds the chosen bottom face, and each later layer holds the faces not yet
        /// layered that are adjacent to the previous layer. For a box this gives bottom, four
        /// sides, then top: three layers.
        /// </summary>
        private List<IList<LinkedFace>> DifferSolidFaces(ISolid solid, YaDingFaces faces)
        {
            var allFaces = solid.Faces.ToList();
            if (allFaces.Count == 0)
            {
                return null;
            }
            // _allFaces must be set before DistinguishFaces, which stops once every face of the
            // solid sits in some layer.
            _allFaces = allFaces;
            var bottomFaces = new List<IFace>();
            foreach (var face in allFaces)
            {
                var bound = face.GetBoundingBox();
                var midUV = bound.Max.Add(bound.Min).Divide(2);
                var faceNormal = face.ComputeNormal(midUV);
                if (faceNormal.IsAlmostEqualTo(XYZ.BasisZ.Negate()))
                {
                    faces.BottomFaces.Add(face);
                }
            }
            var bigBottomFace = BriraLin.RAC.Core.RevitUtilities.FaceUtils.GetTopOrBottomFace(faces.BottomFaces);
            if (bigBottomFace == null)
            {
                return null;
            }
            var differedFaces = new List<IList<LinkedFace>>
                                    {new List<LinkedFace> {new LinkedFace {SourceFace = bigBottomFace}}};
            // DistinguishFaces appends the layers to this list in place.
            DistinguishFaces(differedFaces);

            return differedFaces;
        }

        /// <summary>
        /// Faces of the solid being split, shared by DistinguishFaces across its recursive calls.
        /// </summary>
        private IList<IFace> _allFaces;
        /// <summary>
        /// 使用递归做切割
        /// </summary>
        private void DistinguishFaces(List<IList<LinkedFace>> differedFaces)
        {
            var distinguishedFaces = new List<IFace>();
            foreach (var faces in differedFaces)
            {
                foreach (var face in faces)
                {
                    distinguishedFaces.Add(face.SourceFace);
                }
            }
            // Recursion also stops when a pass finds no new face, so the depth equals the number
            // of layers.
            if (distinguishedFaces.Count == _allFaces.Count)
            {
                return;
            }
            
            var lateralDistinguishedFaces = differedFaces.Last();//最近区分出来的面
            var newDistinguishedFaces = new List<IFace>();//新区分出来的面
            // Each face of the newest layer records in NeighbourFaces every adjacent face not yet
            // layered; the same new face may be recorded by several faces of this layer, so for a
            // ring face the count is how many top faces it touches.
            foreach (var distinguishedFace in lateralDistinguishedFaces)
            {
                var adjacentFaces = BriraLin.RAC.Core.RevitUtilities.FaceUtils.GetAdjacentFaces(distinguishedFace.SourceFace);
                var tmpFaces = new List<IFace>();
                foreach (var distinguishedFaceNeighbourFace in adjacentFaces)
                {
                    // Removes duplicate neighbours returned for a single face.
                    if(!IsInTheList(tmpFaces, distinguishedFaceNeighbourFace))
                        tmpFaces.Add(distinguishedFaceNeighbourFace);
                }
                foreach (var distinguishedFaceNeighbourFace in tmpFaces)
                {
                    if (!IsInTheList(distinguishedFaces, distinguishedFaceNeighbourFace))
                    {
                        newDistinguishedFaces.Add(distinguishedFaceNeighbourFace);
                        distinguishedFace.NeighbourFaces.Add(distinguishedFaceNeighbourFace);
                    }
                }
            }
            if (newDistinguishedFaces.Count == 0)
            {
                return;
            }
            var newDistinguishedLinkedFaces = new List<LinkedFace>(); //新区分出来的对象化的面
            foreach (var face in newDistinguishedFaces)
            {
                // Removes faces found from more than one face of the previous layer, so each face
                // appears once in the new layer.
                if (!IsInTheList(newDistinguishedLinkedFaces.Select(f => f.SourceFace), face))
                {
                    newDistinguishedLinkedFaces.Add(new LinkedFace {SourceFace = face});
                }
            }
            differedFaces.Add(newDistinguishedLinkedFaces);
            DistinguishFaces(differedFaces);
        }

        /// <summary>
        /// Layer 0 becomes bottom, layer 2 top, and the ring in layer 1 is split into tips and
        /// sides; nothing is added unless the ring has at least three faces.
        /// </summary>
        private void AnalysisDifferedFaces(List<IList<LinkedFace>> differedFaces, YaDingFaces faces)
        {
            var orderFacesByCount = differedFaces[1].OrderByDescending(lf => lf.NeighbourFaces.Count()).ToList();
            if (orderFacesByCount.Count >= 3)
            {
                foreach (var linkedFace in differedFaces[0])
                {
                    faces.BottomFaces.Add(linkedFace.SourceFace);
                }
                foreach (var linkedFace in differedFaces[2])
                {
                    faces.TopFaces.Add(linkedFace.SourceFace);
                }

                // If the top three ring faces touch equally many top faces, adjacency cannot pick
                // the tips, so the two smallest-area faces are used; otherwise the two faces
                // touching the most top faces are the tips.
                if (orderFacesByCount[2].NeighbourFaces.Count == orderFacesByCount[0].NeighbourFaces.Count)
                {
                    var orderFacesByArea = differedFaces[1].OrderBy(lf => lf.SourceFace.Area).ToList();
                    faces.StartTipFaces.Add(orderFacesByArea[0].SourceFace);
                    faces.EndTipFaces.Add(orderFacesByArea[1].SourceFace);
                    // LinkedFace defines no Equals override, so this is reference equality and
                    // exactly the two chosen entries are left out.
                    var otherFaces = orderFacesByArea.Where(lf => !lf.Equals(orderFacesByArea[0]) && !lf.Equals(orderFacesByArea[1])).Select(lf => lf.SourceFace).ToList();
                    AnalysisFaces(otherFaces, orderFacesByArea[0].SourceFace, orderFacesByArea[1].SourceFace, faces);
                }
                else
                {
                    faces.StartTipFaces.Add(orderFacesByCount[0].SourceFace);
                    faces.EndTipFaces.Add(orderFacesByCount[1].SourceFace);
                    var otherFaces = orderFacesByCount.Where(lf => !lf.Equals(orderFacesByCount[0]) && !lf.Equals(orderFacesByCount[1])).Select(lf => lf.SourceFace).ToList();
                    AnalysisFaces(otherFaces, orderFacesByCount[0].SourceFace, orderFacesByCount[1].SourceFace, faces);
                }
            }
        }
        
        private void AnalysisFaces(IList<IFace> sourceFaces, IFace startFace, IFace endFace, YaDingFaces faces)
        {
            var resultFaces = new List<IFace>();
            //分析面的左右面
            AnalysisSideFaces(sourceFaces, startFace, endFace, resultFaces);
            // When the start tip has no neighbour among the remaining faces, sides alternate by
            // index: 0, 2, … go left and 1, 3, … go right.
            if (resultFaces.Count == 0)
            {
                for (int i = 0; i < sourceFaces.Count; i++)
                {
                    if (i%2 == 0)
                    {
                        faces.LeftSideFaces.Add(sourceFaces[i]);
                    }
                    else
                    {
                        faces.RightSideFaces.Add(sourceFaces[i]);
                    }
                }
                return;
            }
            // Both normals are sampled at the UV box minimum; rigut is Z crossed with the reversed
            // start-tip normal, a horizontal vector across the run.
            var startPointDirection =
                startFace.ComputeNormal(startFace.GetBoundingBox().Min).Negate();
            var middlePointDirection =
                resultFaces.First().ComputeNormal(resultFaces.First().GetBoundingBox().Min);
            var rigut = XYZ.BasisZ.CrossProduct(startPointDirection);
            if (rigut.AngleTo(middlePointDirection).IsSmallerEqual(Math.PI / 2))
            {
                // Chained faces go left and the remaining sources go right when this angle test
                // passes; otherwise the two sides are swapped.
                foreach (var face in resultFaces)
                {
                    faces.LeftSideFaces.Add(face);
                }
                foreach (var face in sourceFaces)
                {
                    faces.RightSideFaces.Add(face);
                }
            }
            else
            {
                foreach (var face in resultFaces)
                {
                    faces.RightSideFaces.Add(face);
                }
                foreach (var face in sourceFaces)
                {
                    faces.LeftSideFaces.Add(face);
                }
            }
        }

        /// <summary>
        /// 递归分析面
        /// </summary>
        private void AnalysisSideFaces(IList<IFace> sourcesFaces, IFace startFace, IFace endFace, IList<IFace> resultFaces)
        {
            //获得相邻面
            var adjacentFaces = BriraLin.RAC.Core.RevitUtilities.FaceUtils.GetAdjacentFaces(startFace);
            // Keeps only neighbours of startFace that are still in sourcesFaces; the first of
            // these is the next face of the chain.
            var faces = new List<IFace>();
            foreach (var face in adjacentFaces)
            {
                if (IsInTheList(sourcesFaces, face))
                {
                    faces.Add(face);
                }
            }
            var selectedFace = faces.FirstOrDefault();
            // The chain ends when no such neighbour remains or the next face is the end tip.
            if (selectedFace == null || selectedFace.IsEqual(endFace))
            {
                return;
            }

            var face1 = sourcesFaces.FirstOrDefault(f => f.IsEqual(selectedFace));
            // The chosen face is removed from the caller's list, so after the walk that list holds
            // only the faces of the other side; this also stops the walk from revisiting a face.
            sourcesFaces.Remove(face1);
            resultFaces.Add(selectedFace);
            AnalysisSideFaces(sourcesFaces, selectedFace, endFace, resultFaces);
            
        }
        #endregion

        #region 依附墙的处理

        private ModelInstance AnalysisYiFuQiang()
        {
            // Prefers the location curve and falls back to the center line; EmptyInstance is
            // returned when neither exists or projection fails.
            var curve = LocationCurve ?? CenterLine;
            if (curve == null)
            {
                return ModelInstance.EmptyInstance;
            }
            // Curve and wall outlines are compared in the horizontal plane through the origin, so
            // differences in elevation do not matter.
            var plane = CreationApplication.NewPlane(XYZ.BasisZ, XYZ.Zero);
            var projectCurve = BriraLin.RAC.Core.RevitUtilities.CurveUtils.ProjectToPlane(curve, plane);
            if (projectCurve == null)
            {
                return ModelInstance.EmptyInstance;
            }
            var isConcrete = IsConcrete(CurrentModelInstance);
            var mgr = RevitModelManager.ActiveRevitModel.IntersectComponentManager;
            var instances = mgr.GetIntersectComponents(CurrentModelInstance, ComponentType.BSW_QiangBi);
            // The negated XOR keeps walls whose concrete flag equals this component's: both
            // concrete or both not. They are then sorted by plan overlap length, longest first,
            // and ties keep the manager's order because OrderByDescending is stable.
            instances = instances.Where(i => !(isConcrete ^ IsConcrete(i))).OrderByDescending(i => GetIntersectLength(i, projectCurve, plane)).ToList();
            if (instances.Count == 0)
            {
                return ModelInstance.EmptyInstance;
            }
            return instances[0];
        }

        /// <summary>
        /// 是否为混凝土
        /// </summary>
        /// <param name="instance">墙实例</param>
        /// <returns>是否是混凝土的墙</returns>
        private bool IsConcrete(ModelInstance instance)
        {
            var pMgr = RevitModelManager.ActiveRevitModel.ComponentPropertyMgr;
            var p = pMgr.GetProperty(instance, PropertyName.TYPE, true);
            // A missing TYPE property counts as not concrete; otherwise the text must match
            // exactly.
            return p != null && p.Text == "混凝土";
        }

        /// <summary>
        /// 获得实例跟某条线重合的长度
        /// </summary>
        /// <param name="instance">实例</param>
        /// <param name="curve">线</param>
        /// <param name="plane">投影平面</param>
        /// <returns>相交的长度</returns>
        private double GetIntersectLength(ModelInstance instance, ICurve curve, IPlane plane)
        {
            // Every failed step returns 0, so walls without usable geometry sort last.
            var geometry = GeometryManager.GetGeometry(instance);
            if (geometry == null)
            {
                return 0;
            }
            var solid = geometry.GetOriginalSolid();
            if (solid == null)
            {
                return 0;
            }
            // The wall solid is projected along Z onto the plane, giving its footprint, and the
            // length of the projected curve lying on that footprint is measured.
            var face = BriraLin.RAC.Core.RevitUtilities.SolidOperationUtils.SolidProjectToFace(solid, plane, XYZ.BasisZ);
            if (face == null)
            {
                return 0;
            }
            return BriraLin.RAC.Core.RevitUtilities.FaceUtils.FaceIntersectCurveLength(face, curve);
        }
        #endregion
    }
}
