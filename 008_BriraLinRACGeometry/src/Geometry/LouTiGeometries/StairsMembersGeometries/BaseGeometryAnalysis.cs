/*
 * Helpers for stair member geometry that test face-list membership and reshape solids face by
 * face. Membership always means that some listed face passes IsAtTheSamePlaceFace against the
 * given face, and the two IsInTheList overloads, AddRange and GetNeighbourNotWithinList all build
 * on that test. ExtendSolidByFaces folds a solid through a list of faces.
 * ModifyStairMemeberSolidByBeam trims a member by beam faces and writes the result back into the
 * solid it was given. Of the methods here, only that one reads an imported service
 * (CreationApplication), so it needs a composed instance.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;

using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Core;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RAC.Core.Core.RevitModel;


namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries
{
    public class BaseGeometryAnalysis
    {
        /// <summary>
        /// Does nothing; the [Import] properties are filled by MEF composition, so they stay null
        /// until the instance is composed.
        /// </summary>
        public BaseGeometryAnalysis() { }

        /// <summary>
        /// Import
        /// </summary>
        [Import]
        protected IRevitModelManager RevitModelManager
        {
            get;
            set;
        }

        [Import]
        protected IBooleanOperationsUtils BooleanOperationsUtils
        {
            get;
            set;
        }

        [Import]
        protected IGeometryManager GeometryManager
        {
            get;
            set;
        }

        [Import]
        protected ISolidUtils SolidUtils
        {
            get;
            set;
        }

        [Import]
        protected ICreationApplication CreationApplication
        {
            get;
            set;
        }

        [Import]
        protected IGeometryCreationUtilities GeometryCreationUtilities
        {
            get;
            set;
        }

        [Import]
        protected IFeetUtils FeetUtils
        {
            get;
            set;
        }

        /// <summary>
        /// How far apart two faces may lie across (XY) and along (Z) the direction they are read in and
        /// still meet (1 mm).
        /// </summary>
        protected double XyTolerance
        {
            get { return GeometryUtils.MilliMeter2Feet; }
        }

        protected double ZTolerance
        {
            get { return GeometryUtils.MilliMeter2Feet; }
        }

        /// <summary>
        /// Footprints are taken of solids with volume only.
        /// </summary>
        protected bool SolidValid
        {
            get { return true; }
        }

        public bool IsInTheList(IEnumerable<IFace> faceList, IFace face)
        {
            // Returns false for an empty list.
            return faceList.Any(f => f.IsAtTheSamePlaceFace(face));
        }

        /// <summary>
        /// Gives back the first match in list order and stops there, so a second face at the same
        /// place is never reported; findedFace is null exactly when the result is false.
        /// </summary>
        public bool IsInTheList(IEnumerable<IFace> faceList, IFace face, out IFace findedFace)
        {
            findedFace = null;
            foreach (var f in faceList.Where(f => f.IsAtTheSamePlaceFace(face)))
            {
                findedFace = f;
                break;
            }

            return findedFace != null;
        }

        /// <summary>
        /// Duplicates inside addedList are dropped too, because each add is visible to the next
        /// check; currentList is changed in place.
        /// </summary>
        public void AddRange(IList<IFace> currentList, IList<IFace> addedList)
        {
            foreach (var face in addedList)
            {
                if (!IsInTheList(currentList, face))
                    currentList.Add(face);
            }
        }

        /// <summary>
        /// Looks only at the loop that get_EdgeLoopIndex(0) selects; Max throws if that loop yields
        /// no edges.
        /// </summary>
        public double GetTheLongestEdgeFromFace(IFace face)
        {
            return face.get_EdgeLoops(face.get_EdgeLoopIndex(0)).SelectMany(ea => ea, (ea, e) => e.Length).Max();
        }

        /// <summary>
        /// 面列表中进行 面筛选---不属于faceList中的面。
        /// </summary>
        public IList<IFace> GetNeighbourNotWithinList(IFace face, IList<IFace> faceList)
        {
            // Walks every edge of every loop; a face reached through several edges is added once
            // per edge, since result itself is never checked.
            var result = new List<IFace>();

            for (var nIndex = 0; nIndex < face.EdgeLoops.Size; nIndex++)
            {
                foreach (var eas in face.get_EdgeLoops(nIndex))
                {
                    foreach (var edge in eas)
                    {
                        foreach (var f in edge.GetCurveLoops(face))
                        {
                            if (IsInTheList(faceList, f))
                                continue;
                            result.Add(f);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 扩展扶梯梯级几何。
        /// 现在上一步采用的是 TopFace拉伸，那么声明扶梯几何的时候：
        /// 首先需要进行 布尔运算的面，需要尽可能大，所以针对平台的跳板么，可以尽可能的进行扩大。。。之类的就不写了
        /// 薄片--就用他本身吧。本身足够了，如果要万一万一用收集的其他面，
        /// 那么得罪了，在 扩展的时候，需要降低其影响。
        /// </summary>
        public ISolid ExtendSolidByFaces(ISolid runSolid, IList<IFace> extendFaceList, double extendEdgeLength = 1.0 / 304.8)
        {
            // Each face reshapes the result of the previous one, so order matters; null faces are
            // skipped and an empty list returns runSolid as given. The default of 1/304.8 feet is
            // 1 mm.
            foreach (var face in extendFaceList)
            {
                if (face == null) continue;
                runSolid = face.ModifyByFace(runSolid, extendEdgeLength);
            }

            return runSolid;
        }

        /// <summary>
        /// WaveHeight:55,StepCounts:9
        /// </summary>
        /// <param name="solid"></param>
        /// <param name="beamFaceList"></param>
        /// <param name="waveSolid"></param>
        protected void ModifyStairMemeberSolidByBeam(ISolid solid, IList<IFace> beamFaceList, ISolid waveSolid)
        {
            // Both bottom faces go through GetExtendedFaceByDivision(-0.0032), and FirstOrDefault
            // keeps the first face it returns, or null if it returns none.
            var bottomFace = solid.GetBottomFaceByLineEdge();
            var waveFace = waveSolid.GetBottomFaceByLineEdge();

            //以顶部为准，削减。不然误差较大。。。加上后期的 几何体导出
            var bottomMinusEdge = bottomFace.GetExtendedFaceByDivision(-0.0032).FirstOrDefault();
            var waveMinusEdge = waveFace.GetExtendedFaceByDivision(-0.0032).FirstOrDefault();

            var runMinusSolid = solid.ModifyByTopFace(bottomMinusEdge);
            var waveMinusSolid = waveSolid.ModifyByTopFace(waveMinusEdge);

            //调整整个波浪面
            var workSolid = CreationApplication.NewScaledSolid(waveMinusSolid, null, 1, 1, 0);

            // Each beam face cuts the result of the previous cut, so beam order can change the
            // shape.
            foreach (var beamFace in beamFaceList)
            {
                workSolid = workSolid.GetModifiedSolidByFace(beamFace);
            }

            // The beam-trimmed wave body is taken away from the reduced member, and the next line
            // copies that difference into solid; nothing is returned.
            workSolid = runMinusSolid.DifferenceCorrectly(workSolid);

            solid.UpdateSolidByAnotherSolid(workSolid);
        }
    }
}
