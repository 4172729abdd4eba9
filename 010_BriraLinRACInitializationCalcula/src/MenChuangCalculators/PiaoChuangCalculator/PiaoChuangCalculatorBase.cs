using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators.PiaoChuangCalculator
{
    /// <summary>
    /// Base of the bay window (a window family instance) calculators: the sizes of the bay window's opening measured
    /// on its hole solids (the window's own solid when it opens no hole), in millimetres.
    /// </summary>
    public abstract class PiaoChuangCalculatorBase : BaseCalculator
    {
        /// <summary>
        /// The opening's width: along the wall.
        /// </summary>
        protected double SRW_Rvt(CalculatorOptions c, IBaseGeometry geometry)
        {
            return HoleExtents(c, geometry)[0];
        }

        /// <summary>
        /// The opening's height.
        /// </summary>
        protected double SRN_Rvt(CalculatorOptions c, IBaseGeometry geometry)
        {
            return HoleExtents(c, geometry)[2];
        }

        /// <summary>
        /// The opening's height, as an inserted family reads it (SRN).
        /// </summary>
        protected double Srzm_Rvt(CalculatorOptions c, IBaseGeometry geometry)
        {
            return SRN_Rvt(c, geometry);
        }

        /// <summary>
        /// The opening's height, as an inserted family reads it (SRN).
        /// </summary>
        protected double SRNZ_Rvt(CalculatorOptions c, IBaseGeometry geometry)
        {
            return SRN_Rvt(c, geometry);
        }

        /// <summary>
        /// The opening's width, as an inserted family reads it (SRW02).
        /// </summary>
        protected double SRWZ_Rvt(CalculatorOptions c, IBaseGeometry geometry)
        {
            return SRW_Rvt(c, geometry);
        }

        /// <summary>
        /// The opening's depth: through the wall.
        /// </summary>
        protected double LDS_Rvt(CalculatorOptions c, IBaseGeometry geometry)
        {
            return HoleExtents(c, geometry)[1];
        }

        /// <summary>
        /// The member's top face: the highest of its solid's faces that look up.
        /// </summary>
        protected MemberProfile GetMemberOfProfile(ModelInstance component)
        {
            var solid = component == null ? null : component.Solid;
            var face = solid == null ? null : solid.Faces.Cast<IFace>().OfType<IPlanarFace>()
                .Where(f => f.Normal.Z > 0.999).OrderByDescending(f => f.Origin.Z).FirstOrDefault();
            return new MemberProfile(face);
        }

        /// <summary>
        /// The solids of the member's element.
        /// </summary>
        protected ComponentGeometries GetGeometries(ModelInstance component)
        {
            return new ComponentGeometries(component == null || component.Instance == null
                ? new List<ISolid>() : BriraLin.RAC.Geometry.GeometryUtils.GetSolids(component.Instance));
        }

        /// <summary>
        /// The extents in millimetres of the hole solids along the wall, through it and up: the wall's direction is
        /// square to the window's facing (the X axis for an element that has none).
        /// </summary>
        private static double[] HoleExtents(CalculatorOptions c, IBaseGeometry geometry)
        {
            var hole = geometry as IHoleBaseGeometry;
            var solids = hole == null ? new List<ISolid>() : hole.GetHoleSolids().Where(s => s != null).ToList();
            if (solids.Count == 0 && c.Component != null && c.Component.Solid != null)
            {
                solids.Add(c.Component.Solid);
            }
            var instance = c.Component == null ? null : c.Component.Instance as IFamilyInstance;
            var facing = instance == null || instance.FacingOrientation == null ? XYZ.BasisY
                : new XYZ(instance.FacingOrientation.X, instance.FacingOrientation.Y, 0).Normalize();
            var along = XYZ.BasisZ.CrossProduct(facing);
            var axes = new[] { along, facing, XYZ.BasisZ };
            var points = solids.SelectMany(s => s.Edges.Cast<IEdge>()).SelectMany(e => e.Tessellate()).ToList();
            return axes.Select(a => points.Count == 0 ? 0.0
                : (points.Max(p => p.DotProduct(a)) - points.Min(p => p.DotProduct(a))) * 304.8).ToArray();
        }
    }
}
