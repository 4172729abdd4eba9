using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Models;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Models
{
    /// <summary>
    /// The lengths (mm) of the last ring-beam layout against the columns its walls meet: in all,
    /// through the columns and between them, and how many column crossings and walls with columns
    /// it has.
    /// </summary>
    public class QuanLiangLayoutProvider
    {
        private readonly BaseCommonProvider _provider;

        public QuanLiangLayoutProvider(BaseCommonProvider provider)
        {
            _provider = provider;
        }

        /// <summary>
        /// The length of the beams inside columns.
        /// </summary>
        public double QuanLiangLengthColTrave
        {
            get { return Measure().Item1; }
        }

        /// <summary>
        /// The length of the beams between columns.
        /// </summary>
        public double QuanLiangLengthColTrave2
        {
            get { return OrigionGonJinLength - QuanLiangLengthColTrave; }
        }

        /// <summary>
        /// How many times the beams pass through a column.
        /// </summary>
        public double QuanLiangLengthColTraveKP
        {
            get { return Measure().Item2; }
        }

        /// <summary>
        /// How many of the beams' walls meet a column.
        /// </summary>
        public double QuanLiangLengthColTraveKP2
        {
            get { return Measure().Item3; }
        }

        /// <summary>
        /// The length of the beams in all.
        /// </summary>
        public double OrigionGonJinLength
        {
            get { return Infos.Where(i => i.LayoutCurve != null).Sum(i => Mm(i.LayoutCurve.Length)); }
        }

        private IList<QuanLiangLayoutInfo> Infos
        {
            get { return _provider.QuanLiangLayoutInfosProvider.LastLayoutInfos ?? new List<QuanLiangLayoutInfo>(); }
        }

        private System.Tuple<double, int, int> Measure()
        {
            double inside = 0.0;
            int crossings = 0;
            int walls = 0;
            foreach (QuanLiangLayoutInfo info in Infos.Where(i => i.LayoutCurve != null && i.Parent != null))
            {
                IList<ModelInstance> columns = _provider.GetAllColumns(info.Parent);
                if (columns.Count > 0)
                {
                    walls++;
                }
                foreach (ModelInstance column in columns)
                {
                    IBoundingBoxXYZ box = column.Instance.get_BoundingBox(null);
                    double length = LengthInside(info.LayoutCurve, box);
                    if (length > 0)
                    {
                        crossings++;
                        inside += length;
                    }
                }
            }
            return System.Tuple.Create(inside, crossings, walls);
        }

        /// <summary>
        /// The plan length of the curve inside the box (by its tessellation).
        /// </summary>
        private double LengthInside(ICurve curve, IBoundingBoxXYZ box)
        {
            IList<XYZ> points = curve.Tessellate();
            double length = 0.0;
            for (int i = 1; i < points.Count; i++)
            {
                XYZ a = points[i - 1], b = points[i];
                double t0 = 0.0, t1 = 1.0;
                if (Clip(a.X, b.X, box.Min.X, box.Max.X, ref t0, ref t1) && Clip(a.Y, b.Y, box.Min.Y, box.Max.Y, ref t0, ref t1))
                {
                    length += (t1 - t0) * new XYZ(b.X - a.X, b.Y - a.Y, 0.0).GetLength();
                }
            }
            return Mm(length);
        }

        private static bool Clip(double from, double to, double min, double max, ref double t0, ref double t1)
        {
            double d = to - from;
            if (System.Math.Abs(d) < 1e-12)
            {
                return from >= min && from <= max;
            }
            double a = (min - from) / d, b = (max - from) / d;
            t0 = System.Math.Max(t0, System.Math.Min(a, b));
            t1 = System.Math.Min(t1, System.Math.Max(a, b));
            return t0 < t1;
        }

        private double Mm(double feet)
        {
            return _provider.FeetUtils == null ? feet * 304.8 : _provider.FeetUtils.ToMm(feet, 3);
        }
    }
}
