/*
 * Beam geometry reads the beam's parent component and that parent's geometry object through the
 * MEF container. It also gives the bottom and top elevation and the type name, and groups the
 * faces of the original solid into tip, side, top and bottom faces relative to the centre line.
 * For each slab meeting the beam, it gives the slab's part on the beam. A LiangBanHdSolidAnalyzer
 * works these parts out once per isYiFu value, and they are cached in two dictionaries keyed by
 * that flag; Clear empties both caches along with the base state, so the next request recomputes
 * them.
 */
using System;
using System.Collections.Generic;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.LiangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.LiangGeometries
{
    /// <summary>
    /// 梁类构件几何：线形构件，另有依附构件和与梁相交的板在梁上的部分（板头实体）。
    /// </summary>
    public abstract class BaseLiangGeometry : LineComponentGeometry, IBaseLiangGeometry
    {
        /// <summary>
        /// Both dictionaries are keyed by isYiFu, so each holds at most two entries, and they are
        /// filled together.
        /// </summary>
        private readonly IDictionary<bool, LiangBanHdSolidAnalyzer> m_banHdSolidAnalyzers = new Dictionary<bool, LiangBanHdSolidAnalyzer>();
        private readonly IDictionary<bool, IDictionary<System.Guid, ISolid>> m_banHdSolids = new Dictionary<bool, IDictionary<System.Guid, ISolid>>();

        /// <summary>
        /// 梁依附的构件（父构件），没有时为null。
        /// </summary>
        public ModelInstance YiFuComponent
        {
            get { return GetParent(); }
        }

        /// <summary>
        /// 梁所绑定的几何：依附构件的几何分析对象（没有依附构件时为null）。
        /// </summary>
        public virtual object BindedBanGeometry
        {
            get
            {
                var component = YiFuComponent;
                // The container is asked for the manager only when there is a parent component.
                var manager = component == null ? null : MefContainer.Container.GetExportedValueOrDefault<IGeometryManager>();
                return manager == null ? null : manager.GetGeometry(component);
            }
        }

        /// <summary>
        /// 板在梁上的部分；板与梁不相交时为null。isYiFu 为真时悬挑板也参与分析。
        /// </summary>
        public ISolid GetBanHdSolid(ModelInstance ban, bool isYiFu)
        {
            ISolid solid;
            // A null slab, or one whose Id is not in the dictionary, gives null. The call builds
            // the dictionary for this isYiFu if it has not been built yet.
            return ban != null && GetBanHdSolids(isYiFu).TryGetValue(ban.Id, out solid) ? solid : null;
        }

        /// <summary>
        /// 与梁相交的全部板在梁上的部分。
        /// </summary>
        public IList<ISolid> GetAllBanHdSolid(bool isYiFu)
        {
            // A new list on each call, so a caller changing it leaves the cache untouched.
            return new List<ISolid>(GetBanHdSolids(isYiFu).Values);
        }

        /// <summary>
        /// 梁底标高：原始实体的最低点（没有实体时为0）。
        /// </summary>
        public double BottomBeam
        {
            get
            {
                var solid = GetOriginalSolid();
                // When there is no solid this is 0.0, the same as a beam whose lowest point lies
                // at elevation 0.
                return solid == null ? 0.0 : solid.GetBoundingBox().Min.Z;
            }
        }

        /// <summary>
        /// 梁顶标高：原始实体的最高点（没有实体时为0）。
        /// </summary>
        public double TopBeam
        {
            get
            {
                var solid = GetOriginalSolid();
                return solid == null ? 0.0 : solid.GetBoundingBox().Max.Z;
            }
        }

        /// <summary>
        /// 梁的类型名；图元没有类型时为null。
        /// </summary>
        public string FamilyTypeName
        {
            get
            {
                // The type is looked up only when both the instance and the document exist.
                var type = Instance == null || Document == null ? null : Document.GetElement(Instance.GetTypeId());
                return type == null ? null : type.Name;
            }
        }

        /// <summary>
        /// 梁的面：法线与中心线方向近于平行的是端面（按面心离起点还是终点近分为始端、末端），
        /// 法线水平的是侧面（按在中心线左侧还是右侧分），其余按法线朝上朝下分为顶面、底面。
        /// </summary>
        public override LineComponentFaces AnalysisFaces()
        {
            var solid = GetOriginalSolid();
            var centerLine = CenterLine;
            if (solid == null || centerLine == null)
            {
                // This returns null, not empty face lists, when either the solid or the centre
                // line is missing.
                return null;
            }
            var startPoint = centerLine.GetEndPoint(0);
            var endPoint = centerLine.GetEndPoint(1);
            var lineDirection = (endPoint - startPoint).Normalize();
            // Left is Z crossed with the line direction: a direction of (1,0,0) gives (0,1,0), so
            // left is +Y.
            var leftDirection = XYZ.BasisZ.CrossProduct(lineDirection).Normalize();
            var faces = new LineComponentFaces
            {
                TopFaces = new List<IFace>(),
                BottomFaces = new List<IFace>(),
                LeftSideFaces = new List<IFace>(),
                RightSideFaces = new List<IFace>(),
                StartTipFaces = new List<IFace>(),
                EndTipFaces = new List<IFace>(),
            };
            foreach (var face in solid.Faces)
            {
                var normal = FaceUtils.GetFaceCenterPointNormal(face);
                if (normal == null)
                {
                    continue;
                }
                // A dot product above 0.99 means the normal lies within about 8.1° of the line.
                // The tip test comes first, so a tip face is never also taken as a side face.
                if (Math.Abs(normal.DotProduct(lineDirection)) > 0.99)
                {
                    var centre = FaceUtils.GetFaceCenter(face);
                    (centre.DistanceTo(startPoint) < centre.DistanceTo(endPoint) ? faces.StartTipFaces : faces.EndTipFaces).Add(face);
                }
                else if (Math.Abs(normal.Z) < 0.01)
                {
                    (normal.DotProduct(leftDirection) > 0.0 ? faces.LeftSideFaces : faces.RightSideFaces).Add(face);
                }
                else
                {
                    (normal.Z > 0.0 ? faces.TopFaces : faces.BottomFaces).Add(face);
                }
            }
            return faces;
        }

        public override void Clear()
        {
            base.Clear();
            // The analyzers and their results are dropped after the base state is cleared, so the
            // next slab query builds new analyzers.
            m_banHdSolidAnalyzers.Clear();
            m_banHdSolids.Clear();
        }

        private IDictionary<System.Guid, ISolid> GetBanHdSolids(bool isYiFu)
        {
            IDictionary<System.Guid, ISolid> solids;
            // The analyzer runs only on the first request for each isYiFu value; later calls reuse
            // its dictionary until Clear is called.
            if (!m_banHdSolids.TryGetValue(isYiFu, out solids))
            {
                var analyzer = new LiangBanHdSolidAnalyzer(CurrentModelInstance, isYiFu);
                m_banHdSolidAnalyzers[isYiFu] = analyzer;
                solids = analyzer.GetBanHdSolidDictionary();
                m_banHdSolids[isYiFu] = solids;
            }
            return solids;
        }
    }
}
