/*
 * Extracts the outline of a door or window opening from an element's geometry and turns it into
 * OpeningParams corner points. GetOpeningParams calls GetOpeningCurveLoop, which takes the first
 * blend or extrusion among the element's solids and picks its blend top face or extrusion start
 * face. That face goes to GetFacePolyon, which may swap it for a downward start face of an
 * extrusion in the owner element, then returns the curves of the first edge loop; these are joined
 * into a curve loop. The corner points and HasArcTop both depend on curve order: the bottom edge
 * is one of the first two curves, and the top curve sits two places after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.RevitUtilities
{
    public static class OpeningUtils
    {
        /// <summary>
        /// 获取Revit洞口信息
        /// </summary>
        /// <param name="openingElement"></param>
        /// <returns></returns>
        public static OpeningParams GetOpeningParams(IElement openingElement)
        {
            // GetOpeningCurveLoop can return null; then there are no params. The loop must also
            // hold at least two curves.
            var curveLoop = GetOpeningCurveLoop(openingElement);
            if (curveLoop == null) return null;
            var curves = curveLoop.ToList();
            var edge1 = curves[0];
            var edge2 = curves[1];
            // Of the first two curves, the one whose Direction has the smaller Z becomes the
            // bottom edge. A horizontal edge (Z 0) wins against a rising vertical edge (Z 1), and
            // on a tie edge1 is kept.
            var horizontalEdge = edge1.Direction.Z > edge2.Direction.Z ? edge2 : edge1;
            // Endpoints are ordered by X so that left always has the smaller X. An edge running
            // from X 4 to X 1 gives left at X 1 and right at X 4.
            var horizontalSorted = horizontalEdge.GetEndPoint(0).X > horizontalEdge.GetEndPoint(1).X;
            var localLeftPoint = horizontalEdge.GetEndPoint(horizontalSorted ? 1 : 0);
            var localRightPoint = horizontalEdge.GetEndPoint(horizontalSorted ? 0 : 1);
            // The curve two places after the bottom edge in the loop, opposite to it, is taken as the top.
            var topCurve = curves[((horizontalEdge == edge1 ? 0 : 1) + 2) % curves.Count];
            // The top curve's ends are split into left and right by X, as the bottom edge's are.
            // The top index wraps by modulo: a bottom edge at index 1 of a three-curve loop puts
            // the top at index 0.
            var topSorted = topCurve.GetEndPoint(0).X > topCurve.GetEndPoint(1).X;
            var localTopLeftPoint = topCurve.GetEndPoint(topSorted ? 1 : 0);
            var localTopRightPoint = topCurve.GetEndPoint(topSorted ? 0 : 1);

            // Width and Height of the result are later read from these four corners, not from the
            // loop.
            var result = new OpeningParams
            {
                LeftTopPoint = localTopLeftPoint,
                RightTopPoint = localTopRightPoint,
                LeftButtomPoint = localLeftPoint,
                RightButtomPoint = localRightPoint,
                CurveLoop = curveLoop
            };
            return result;
        }

        /// <summary>
        /// 返回是否有弧顶
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static bool HasArcTop(ICurveLoop curveLoop)
        {
            // Repeats the bottom-edge and top-curve choice of GetOpeningParams. With fewer than
            // two curves, the index reads throw.
            var oriCurves = curveLoop.ToList();
            var edge1 = oriCurves[0];
            var edge2 = oriCurves[1];
            var horizontalEdge = edge1.Direction.Z > edge2.Direction.Z ? edge2 : edge1;
            var topCurve = oriCurves[((horizontalEdge == edge1 ? 0 : 1) + 2) % oriCurves.Count];
            var topSorted = topCurve.GetEndPoint(0).X > topCurve.GetEndPoint(1).X;
            var localTopLeftPoint = topCurve.GetEndPoint(topSorted ? 1 : 0);
            var localTopRightPoint = topCurve.GetEndPoint(topSorted ? 0 : 1);
            // This is a height test only. It is true when the top curve's left end lies more than
            // 10/304.8 (about 0.0328) above the bottom edge's second endpoint. For example, a top
            // at Z 3.00 over a bottom at Z 2.95 differs by 0.05, which gives true.
            return (localTopLeftPoint.Z - horizontalEdge.GetEndPoint(1).Z) > 10.0 / 304.8;
        }

        /// <summary>
        /// 获取门窗族，洞口的拉伸轮廓曲线
        /// </summary>
        /// <param name="openingElement"></param>
        /// <returns></returns>
        public static ICurveLoop GetOpeningCurveLoop(IElement openingElement)
        {
            //拉伸或融合
            var solids = GetAllSolids(openingElement);
            // Only the first matching solid in SolidDataList order is used. If none matches, the
            // element has no loop.
            var extrusionOrBlend = solids.FirstOrDefault(s => s is IBlend || s.IsExtrusion());
            if (extrusionOrBlend == null) return null;
            //底面
            var startFace = extrusionOrBlend is IBlend blend ? blend.TopPlanarFace as IFace : extrusionOrBlend.GetStartFace();
            // A blend top face that is not an IFace, or an extrusion without a start face, ends
            // the search with null.
            if (startFace == null) return null;
            var startEdgePoints = GetFacePolyon(openingElement, startFace);
            // A null or empty curve list from GetFacePolyon also yields null, not an empty loop.
            if (startEdgePoints?.Any() != true) return null;
            var curveLoop = CurveLoop.Create(startEdgePoints);
            return curveLoop;
        }

        /// <summary>
        /// Casts the element to IHostObject and keeps, in order, only the entries of its
        /// SolidDataList that are ISolid.
        /// </summary>
        private static IList<ISolid> GetAllSolids(object openingElement)
        {
            var openingInstace = openingElement as IHostObject;
            var solids = openingInstace.SolidDataList;
            var result = new List<ISolid>();
            foreach (var obj in solids)
            {
                if (obj is ISolid solid)
                    result.Add(solid);
            }
            return result;
        }

        /// <summary>
        /// Looks up the element's OwnerId in the element's own document. The result is null when
        /// the found element is not an IHostObject.
        /// </summary>
        private static IHostObject GetMassOwner(object element)
        {
            var massOwner = (element as IElement).Document.GetElement((element as IElement).OwnerId);
            return massOwner as IHostObject;
        }

        /// <summary>
        /// Makes the same face choice as the first steps of GetOpeningCurveLoop: the blend top
        /// face, or the extrusion start face, of the first such solid.
        /// </summary>
        private static IFace GetMassStartFaceInOpening(object openingElement)
        {
            var solids = GetAllSolids(openingElement);
            var extrusionOrBlend = solids.FirstOrDefault(s => s is IBlend || s.IsExtrusion());
            if (extrusionOrBlend == null) return null;
            //底面
            return extrusionOrBlend is IBlend blend ? blend.TopPlanarFace as IFace : extrusionOrBlend.GetStartFace();
        }

        private static IList<ICurve> GetFacePolyon(object openingElement, IFace face)
        {
            var o = openingElement as IElement;
            // The normal is sampled at the middle of the face's UV range.
            var normal = face.ComputeNormal(new UV(.5, .5));
            // The flag is set only for a face with a horizontal normal on an element that has
            // values for both FLIP_FACING and FLIP_HAND.
            var tull = normal.Z == 0 && o.get_Parameter(BuiltInParameter.FLIP_FACING, "FlipFacing").HasValue && normal.Z == 0 && o.get_Parameter(BuiltInParameter.FLIP_HAND, "FlipHand").HasValue;
            var boundingBoxUV = GetFaceBoundingBoxUV(openingElement, face);
            // A flagged face is rejected when its UV box, possibly narrowed by
            // GetFaceBoundingBoxUV, reaches past a V equal to the normal's XY length.
            if (tull && boundingBoxUV.Max.V > normal.GetLengthXY())
                return null;
            var ifaces = new List<IFace>();
            // Owner faces are searched only when the element is ISelectedItemByOwner and the face
            // normal has an XY part and a Z above 0.9. The owner must also resolve to a host with
            // solids.
            if (openingElement is ISelectedItemByOwner owner && normal.GetLengthXY() != 0.0 && normal.Z > .9)
            {
                var massOwner = GetMassOwner(openingElement);
                if (massOwner != null)
                {
                    var massSolids = massOwner.SolidDataList;
                    if (massSolids.Count > 0)
                    {
                        var lis = new List<ISolid>();
                        foreach (var solid in massSolids)
                        {
                            if (solid is ISolid solid2)
                                lis.Add(solid2);
                        }
                        if (!tull)
                        {
                            foreach (var solid in lis)
                            {
                                if (!solid.IsExtrusion())
                                    continue;
                                var startFace = solid.GetStartFace();
                                var Normal = startFace.ComputeNormal(new UV(.5, .5));
                                // Kept owner extrusions are those whose start face points down
                                // (normal Z at most -0.9) and contains both the min and the max UV
                                // corner of the face's box.
                                if (Normal.Z > (-.9))
                                    continue;
                                if (startFace.IsInside(face.Evaluate(boundingBoxUV.Min)) && startFace.IsInside(face.Evaluate(new UV(boundingBoxUV.Max.U, boundingBoxUV.Max.V))))
                                {
                                    ifaces.Add(startFace);
                                }
                            }
                        }
                        else
                        {

                            foreach (var solid in lis)
                            {
                                if (!solid.IsExtrusion())
                                    continue;
                                var startFace = solid.GetStartFace();
                                var Normal = startFace.ComputeNormal(new UV(0.5, .5));
                                // In this branch the owner start face must point up instead, with
                                // a normal Z of at least 0.9.
                                if (Normal.Z < (.9))
                                    continue;
                                if (startFace.IsInside(face.Evaluate(boundingBoxUV.Min)) && startFace.IsInside(face.Evaluate(new UV(boundingBoxUV.Max.U, boundingBoxUV.Max.V))))
                                {
                                    ifaces.Add(startFace);

                                }
                            }
                        }
                    }
                }
            }
            // If no owner face matched, the opening's own face is used.
            if (ifaces.Count == 0)
                ifaces.Add(face);
            var now = new List<ICurveLoop>();
            foreach (var iface in ifaces)
            {
                var faceArrayIterator = iface.EdgeLoops.ForwardIterator();
                while (faceArrayIterator.MoveNext())
                {
                    var ilo = faceArrayIterator.Current as ICurveLoop;
                    if (ilo != null)
                        now.Add(ilo);
                }
            }
            // Only the first edge loop of the first collected face is returned.
            return now.Count > 0 ? now[0].ToList() : null;
        }

        private static IBoundingBoxUV GetFaceBoundingBoxUV(object element, IFace face)
        {
            // Elements that are not ISelectedItemByOwner, or that have fewer than two selected
            // items, use the face's own UV box.
            if (!(element is ISelectedItemByOwner selectedItemByOwner))
                return face.get_BoundingBox();
            var selectedItems = selectedItemByOwner.GetSelectedItems();
            if (selectedItems.Count < 2)
                return face.get_BoundingBox();
            var ifaceArray = new List<IFace>();
            foreach (var intersectedElement in selectedItems)
            {
                var options = (element as IElement).Document.Application.FactoryObject.FactoryOptions;
                options.ComputeReferences = true;
                // Each selected item's solids are read either as 3D solids or as plain solids, as
                // HandleAs3DSolid decides, with references computed.
                var solids = !selectedItemByOwner.HandleAs3DSolid(intersectedElement) ? intersectedElement.GetAllSolids(options) : intersectedElement.GetAll3DSolids(options);
                foreach (var intersect in solids)
                {
                    if (intersect is ISolid solid)
                    {
                        // Zero-volume solids are skipped. The face is intersected with each
                        // remaining solid, and the resulting pieces are collected in ifaceArray.
                        if (Math.Abs(solid.Volume) <= 0.0)
                            continue;
                        face.Intersect(solid, ifaceArray);
                    }
                }
            }
            // The box of the first non-null piece wins. If there are no pieces, the face's own box
            // is returned.
            foreach (var item in ifaceArray)
            {
                if (item != null)
                    return item.get_BoundingBox();
            }
            return face.get_BoundingBox();
        }
    }
}
