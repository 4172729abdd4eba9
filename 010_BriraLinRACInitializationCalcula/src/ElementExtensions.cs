using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// Measures of an element the beam calculators take (internal units): the corners of its box,
    /// its id, its location line, its height; the extents of a vector along the axes.
    /// </summary>
    public static class ElementExtensions
    {
        public static XYZ GetBoundingBoxMax(this IElement element)
        {
            var box = element.get_BoundingBox(null);
            return box == null ? XYZ.Zero : box.Max;
        }

        public static XYZ GetBoundingBoxMin(this IElement element)
        {
            var box = element.get_BoundingBox(null);
            return box == null ? XYZ.Zero : box.Min;
        }

        public static IElementId GetElementId(this IElement element)
        {
            return element.Id;
        }

        /// <summary>
        /// The element's location line; null when it is placed at a point or not at all.
        /// </summary>
        public static ICurve CurveOfLocation(this IElement element)
        {
            var location = element.Location as ILocationCurve;
            return location == null ? null : location.Curve;
        }

        /// <summary>
        /// The height of the element's box.
        /// </summary>
        public static double GetHeight(this IElement element)
        {
            return element.GetBoundingBoxMax().Z - element.GetBoundingBoxMin().Z;
        }

        public static double GetXLenth(this XYZ vector)
        {
            return System.Math.Abs(vector.X);
        }

        public static double GetYLenth(this XYZ vector)
        {
            return System.Math.Abs(vector.Y);
        }

        public static double GetZLenth(this XYZ vector)
        {
            return System.Math.Abs(vector.Z);
        }
    }

    /// <summary>
    /// The elements of the current model's walls.
    /// </summary>
    public static class ElementHost
    {
        /// <summary>
        /// The integer ids of the elements of the walls of the current model.
        /// </summary>
        public static System.Collections.Generic.ICollection<int> WallTable
        {
            get
            {
                var container = BriraLin.Framework.MefContainer.Container;
                var manager = container == null ? null : container.GetExportedValueOrDefault<BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager>();
                var model = manager == null ? null : manager.CurrentModel;
                if (model == null || model.ModelComponentManager == null)
                {
                    return new System.Collections.Generic.List<int>();
                }
                var walls = model.ModelComponentManager.GetComponentInstances(BriraLin.RAC.Core.DB.Component.Types.ComponentType.Qiang);
                return (walls ?? new System.Collections.Generic.List<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance>())
                    .Where(i => i.Instance != null).Select(i => i.Instance.Id.IntegerValue).ToList();
            }
        }
    }

    /// <summary>
    /// The flange of a beam's section.
    /// </summary>
    public static class FlangeHeight
    {
        /// <summary>
        /// The height of the flange: the element's (or its type's) parameter hf; 0 for a section
        /// without one (the rectangular b × h sections).
        /// </summary>
        public static double CalculateFlangeHeight(IElement element)
        {
            var parameter = element.LookupParameter("hf");
            if (parameter == null && element.Document != null && element.GetTypeId() != null)
            {
                var type = element.Document.GetElement(element.GetTypeId());
                parameter = type == null ? null : type.LookupParameter("hf");
            }
            return parameter == null ? 0.0 : parameter.AsDouble();
        }
    }
}
