using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators.PiaoChuangCalculator
{
    /// <summary>
    /// Base of the bay window (a window family instance) calculators: the sizes of the bay window's opening as its
    /// geometry measures them (on its hole), in millimetres; its member's outline and solids.
    /// </summary>
    public abstract class PiaoChuangCalculatorBase : BaseCalculator
    {
        /// <summary>
        /// The bay window's properties.
        /// </summary>
        protected PropertyType PropertyType
        {
            get { return new PropertyType(); }
        }

        /// <summary>
        /// Works out the bay window's net opening: measures its width and height (SRW, SRN) and records them on it.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            var geometry = c.Component.GetGeometry();
            c.Component.SetPropertyValue(PropertySetType.SystemCalc, "SRW", SRW_Rvt(c, geometry));
            c.Component.SetPropertyValue(PropertySetType.SystemCalc, "SRN", SRN_Rvt(c, geometry));
            return new InterResult { State = InterState.Successful };
        }

        /// <summary>
        /// The opening's width: along the wall.
        /// </summary>
        protected double SRW_Rvt(CalculatorOptions c, IBaseGeometry geometry)
        {
            return Size(geometry, g => g.GetLength());
        }

        /// <summary>
        /// The opening's height.
        /// </summary>
        protected double SRN_Rvt(CalculatorOptions c, IBaseGeometry geometry)
        {
            return Size(geometry, g => g.GetHeight());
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
            return Size(geometry, g => g.GetThickness());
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
        /// Whether the size is nothing.
        /// </summary>
        protected static bool isZero(double value)
        {
            return Math.Abs(value) < 1e-9;
        }

        /// <summary>
        /// Places the solid built for the member on its centre.
        /// </summary>
        protected static void AlignCenter(ModelInstance c)
        {
            _GeometryUtils.AlignCenter(c);
        }

        /// <summary>
        /// A size of the bay window's geometry in millimetres; 0 for a component of no bay window geometry.
        /// </summary>
        private static double Size(IBaseGeometry geometry, Func<IPiaoChuangGeometry, double> size)
        {
            var g = geometry as IPiaoChuangGeometry;
            return g == null ? 0.0 : size(g) * 304.8;
        }
    }
}
