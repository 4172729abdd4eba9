using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.MenChuangGeometries
{
    /// <summary>
    /// 飘窗几何：飘窗（窗族实例）在墙上开的洞（见 HoleGeometry）及其尺寸。A bay window modelled as a window family
    /// instance has no boards of its own: its top, bottom and side board solids are null.
    /// </summary>
    public class PiaoChuangHoleGeometry : MenChuangHoleGeometry, IPiaoChuangGeometry
    {
        /// <summary>
        /// Straight for a hole in one wall, Corner for one in two, Null without a hole.
        /// </summary>
        public PiaoChuangType GetPiaoChuangType()
        {
            var count = GetHoleSolids().Count;
            return count == 0 ? PiaoChuangType.Null : count == 1 ? PiaoChuangType.Straight : PiaoChuangType.Corner;
        }

        public ISolid GetPartOneHoleSolid()
        {
            return GetHoleSolids().FirstOrDefault();
        }

        public ISolid GetPartTwoHoleSolid()
        {
            return GetHoleSolids().Skip(1).FirstOrDefault();
        }

        /// <summary>
        /// The second of the wall faces the hole is opened in.
        /// </summary>
        public IFace GetHoleSection2()
        {
            return GetHoleFaces().Skip(1).FirstOrDefault();
        }

        public ISolid GetTopBanSolid()
        {
            return null;
        }

        public ISolid GetBottomBanSolid()
        {
            return null;
        }

        public ISolid GetLeftBanSolid()
        {
            return null;
        }

        public ISolid GetRightBanSolid()
        {
            return null;
        }

        /// <summary>
        /// The window's own solid (its frame and glass).
        /// </summary>
        public ISolid GetFrameAndGlassUnionSolid()
        {
            return GetOriginalSolid();
        }

        public double GetLength()
        {
            return Extents()[0];
        }

        public double GetThickness()
        {
            return Extents()[1];
        }

        public double GetHeight()
        {
            return Extents()[2];
        }

        public string MyFConfig
        {
            get
            {
                var type = GetPiaoChuangType();
                return type == PiaoChuangType.Straight ? "I" : type == PiaoChuangType.Corner ? "L" : null;
            }
        }

        public bool GetIsHasBabine()
        {
            return Flag("IsHasBabine");
        }

        public bool GetIsHasPin0()
        {
            return Flag("IsHasPin0");
        }

        public bool GetIsHasPin1()
        {
            return Flag("IsHasPin1");
        }

        public bool GetIsHasOpenGroove()
        {
            return Flag("IsHasOpenGroove");
        }

        /// <summary>
        /// Whether the window's yes/no parameter of the name is set.
        /// </summary>
        private bool Flag(string name)
        {
            var parameter = Instance == null ? null : Instance.LookupParameter(name);
            return parameter != null && parameter.HasValue && parameter.AsInteger() != 0;
        }

        /// <summary>
        /// The extents of the hole solids (the window's own solid when it opens no hole) along the wall, through it
        /// and up: the wall's direction is square to the window's facing (the X axis for an element that has none).
        /// </summary>
        private double[] Extents()
        {
            var solids = GetHoleSolids().Where(s => s != null).ToList();
            if (solids.Count == 0 && GetOriginalSolid() != null)
            {
                solids.Add(GetOriginalSolid());
            }
            var instance = Instance as IFamilyInstance;
            var facing = instance == null || instance.FacingOrientation == null ? XYZ.BasisY
                : new XYZ(instance.FacingOrientation.X, instance.FacingOrientation.Y, 0).Normalize();
            var axes = new[] { XYZ.BasisZ.CrossProduct(facing), facing, XYZ.BasisZ };
            var points = solids.SelectMany(s => s.Edges.Cast<IEdge>()).SelectMany(e => e.Tessellate()).ToList();
            return axes.Select(a => points.Count == 0 ? 0.0
                : points.Max(p => p.DotProduct(a)) - points.Min(p => p.DotProduct(a))).ToArray();
        }
    }
}
