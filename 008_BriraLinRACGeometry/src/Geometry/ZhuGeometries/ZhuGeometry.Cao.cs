/*
 * Reads the column for groove work in walls. It gives the column's own solid and the solids of the
 * other columns that the geometry manager resolves among the components meeting it. It also picks
 * the section edge whose middle lies farthest from the section's centre, and the level direction
 * toward that edge.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.ZhuGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.ZhuGeometries
{
    /// <summary>The column as a groove in a wall reads it: its solid, the columns meeting it, the side of its section farthest out.</summary>
    public partial class ZhuGeometry
    {
        public ISolid Zhu
        {
            get { return GetOriginalSolid(); }
        }

        public IList<ISolid> Commons
        {
            // Meeting columns whose geometry yields no solid are left out, so this list can be
            // shorter than the number of columns meeting this one.
            get { return CommonGeometries().Select(g => g.Zhu).Where(s => s != null).ToList(); }
        }

        public ICurve SideCurveWithMaxDistance
        {
            get
            {
                var section = GetSection();
                if (section == null)
                {
                    return null;
                }
                var centre = FaceUtils.GetFaceCenter(section);
                // Edges of every loop, inner loops included, are ranked by how far their middle
                // lies from the face centre. On a 4 by 6 rectangle centred on the origin, the
                // 4-long edges lie 3 away and the 6-long edges lie 2 away, so a 4-long edge is
                // returned.
                return FaceUtils.FaceToCurveLoopList(section).SelectMany(l => l.Cast<ICurve>())
                    .OrderByDescending(c => (c.GetEndPoint(0) + c.GetEndPoint(1)).Multiply(0.5).DistanceTo(centre)).FirstOrDefault();
            }
        }

        public XYZ DirectionToSideCurveWithMaxDistance
        {
            get
            {
                var side = SideCurveWithMaxDistance;
                if (side == null)
                {
                    return null;
                }
                var towards = (side.GetEndPoint(0) + side.GetEndPoint(1)).Multiply(0.5) - FaceUtils.GetFaceCenter(GetSection());
                // Z is dropped before normalizing, so the returned direction lies in plan even if
                // the section is not level.
                return new XYZ(towards.X, towards.Y, 0.0).Normalize();
            }
        }

        public IZhuGeometry GetCommonZhuGeometry(ISolid zhu)
        {
            // Matching is by reference against each meeting column's Zhu, not by shape, so a
            // separate but identical solid finds nothing and gives null.
            return CommonGeometries().FirstOrDefault(g => ReferenceEquals(g.Zhu, zhu));
        }

        /// <summary>The geometries of the other columns meeting this one.</summary>
        private IList<IZhuGeometry> CommonGeometries()
        {
            var geometryManager = MefContainer.Container.GetExportedValue<IGeometryManager>();
            // This column's own geometry is excluded by reference, and components whose geometry
            // is not a column geometry are dropped.
            return GetIntersectComponents(ComponentType.Zhu).Select(c => geometryManager.GetGeometry(c) as IZhuGeometry)
                .Where(g => g != null && !ReferenceEquals(g, this)).ToList();
        }
    }
}
