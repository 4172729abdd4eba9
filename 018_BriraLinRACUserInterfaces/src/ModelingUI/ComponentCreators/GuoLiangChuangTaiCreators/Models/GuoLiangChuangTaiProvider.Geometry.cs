using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.Models
{
    /// <summary>
    /// The geometry of lintels and sills over and under openings (lengths in mm, points in model
    /// units).
    /// </summary>
    public partial class GuoLiangChuangTaiProvider
    {
        /// <summary>
        /// The point halfway between the two openings, at the top of the higher for lintels and at
        /// the bottom of the lower for sills.
        /// </summary>
        public XYZ GetMiddlePoint(ModelInstanceWithOpeningInfo aInfo, ModelInstanceWithOpeningInfo bInfo, ComponentType lcomponentType)
        {
            IBoundingBoxXYZ a = aInfo.ModelInstance.Instance.get_BoundingBox(null);
            IBoundingBoxXYZ b = bInfo.ModelInstance.Instance.get_BoundingBox(null);
            double z = lcomponentType == ComponentType.YaDing ? Math.Min(a.Min.Z, b.Min.Z) : Math.Max(a.Max.Z, b.Max.Z);
            return new XYZ((a.Min.X + a.Max.X + b.Min.X + b.Max.X) / 4.0, (a.Min.Y + a.Max.Y + b.Min.Y + b.Max.Y) / 4.0, z);
        }

        /// <summary>
        /// How many components of that width (mm) cover the first count openings of the list taken
        /// as one span (from the start of the first to the end of the last); at least one.
        /// </summary>
        public int GetContinueInstanceNumber(int count, IList<ModelInstanceWithOpeningInfo> instanceInfoList, double unitLayoutWidth)
        {
            var boxes = instanceInfoList.Take(count).Select(i => i.ModelInstance.Instance.get_BoundingBox(null)).Where(b => b != null).ToList();
            if (boxes.Count == 0 || unitLayoutWidth <= 0)
            {
                return 1;
            }
            double span = Math.Max(boxes.Max(b => b.Max.X) - boxes.Min(b => b.Min.X), boxes.Max(b => b.Max.Y) - boxes.Min(b => b.Min.Y));
            return Math.Max(1, (int)Math.Ceiling(ToMm(span) / unitLayoutWidth));
        }

        /// <summary>
        /// The clear distance (mm) between the two openings in plan.
        /// </summary>
        public double GetInstanceDistance(ModelInstanceWithOpeningInfo aInfo, ModelInstanceWithOpeningInfo bInfo, ComponentType lcomponentType)
        {
            IBoundingBoxXYZ a = aInfo.ModelInstance.Instance.get_BoundingBox(null);
            IBoundingBoxXYZ b = bInfo.ModelInstance.Instance.get_BoundingBox(null);
            double dx = Math.Max(0.0, Math.Max(a.Min.X - b.Max.X, b.Min.X - a.Max.X));
            double dy = Math.Max(0.0, Math.Max(a.Min.Y - b.Max.Y, b.Min.Y - a.Max.Y));
            return ToMm(Math.Sqrt(dx * dx + dy * dy));
        }

        /// <summary>
        /// The part of the reference curve nt (mm) long centred on the point's projection, at the
        /// point's height raised by Offset (mm): the line a lintel or sill of a wall wallWidth (mm)
        /// thick is laid along (its top).
        /// </summary>
        public ICurve GetLayoutCurve(ICurve referenceCurve, XYZ lDoorPoint, double wallWidth, double nt, double Offset = 0)
        {
            double start = referenceCurve.GetEndParameter(0);
            double end = referenceCurve.GetEndParameter(1);
            double perLength = (end - start) / referenceCurve.Length;
            double middle = referenceCurve.Project(lDoorPoint).Parameter;
            double half = MmTo(nt) / 2.0 * perLength;
            XYZ a = referenceCurve.Evaluate(Math.Max(start, middle - half), false);
            XYZ b = referenceCurve.Evaluate(Math.Min(end, middle + half), false);
            double z = lDoorPoint.Z + MmTo(Offset);
            return CreationApplication.NewLineBound(new XYZ(a.X, a.Y, z), new XYZ(b.X, b.Y, z));
        }
    }
}
