using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// The measures of an excavation (大基坑) taken of its solid, in mm: its depth (HWST, the height
    /// of its box), the perimeter of its bottom (UD) and of its top (Udi).
    /// </summary>
    public abstract partial class BaseCalculator
    {
        protected double CalcHwst(CalculatorOptions c)
        {
            var box = c.CurrentInstance == null || c.CurrentInstance.Instance == null ? null : c.CurrentInstance.Instance.get_BoundingBox(null);
            return box == null ? 0.0 : FeetUtils.ToMm(box.Max.Z - box.Min.Z);
        }

        protected double CalcUd(CalculatorOptions c)
        {
            return HorizontalFacesPerimeter(c.CurrentInstance, -1.0);
        }

        protected double CalcUdi(CalculatorOptions c)
        {
            return HorizontalFacesPerimeter(c.CurrentInstance, 1.0);
        }

        /// <summary>
        /// The solid of a component: its geometry's, else its element's; null without either.
        /// </summary>
        protected ISolid GetComponentSolid(ModelInstance instance)
        {
            var geometry = instance == null ? null : GeometryManager.GetGeometry(instance);
            var solid = geometry == null ? null : geometry.GetOriginalSolid();
            return solid ?? (instance == null ? null : instance.Solid);
        }

        /// <summary>
        /// The length of the outer loops of the solid's faces whose normal points straight up (1) or
        /// down (-1), in mm.
        /// </summary>
        private double HorizontalFacesPerimeter(ModelInstance instance, double z)
        {
            var solid = GetComponentSolid(instance);
            if (solid == null)
            {
                return 0.0;
            }
            var length = 0.0;
            foreach (IFace face in solid.Faces)
            {
                var normal = face.ComputeNormal(face.GetBoundingBox().Min);
                if (normal != null && System.Math.Abs(normal.Z - z) < 1e-6)
                {
                    var loops = face.GetEdgesAsCurveLoops();
                    length += loops.Count == 0 ? 0.0 : loops[0].Sum(curve => curve.Length);
                }
            }
            return FeetUtils.ToMm(length);
        }
    }
}
