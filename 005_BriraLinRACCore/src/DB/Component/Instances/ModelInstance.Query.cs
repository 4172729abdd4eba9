using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Component
{
    /// <summary>
    /// A point of a component (its location point): its coordinates.
    /// </summary>
    public interface IRevitPoint
    {
        double X { get; }
        double Y { get; }
        double Z { get; }
    }

    /// <summary>
    /// A component's point at a position.
    /// </summary>
    public class RevitPoint : IRevitPoint
    {
        public RevitPoint(XYZ point)
        {
            Point = point;
        }

        public XYZ Point { get; private set; }

        public double X { get { return Point.X; } }

        public double Y { get { return Point.Y; } }

        public double Z { get { return Point.Z; } }
    }
}

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    using BriraLin.RAC.Core.DB.Component;

    public partial class ModelInstance
    {
        /// <summary>
        /// The parts of the instance of a kind: its location (a point: IRevitPoint; a line: ICurve),
        /// its solids and their faces and edges' curves; none of the kind (an empty list) without an
        /// element.
        /// </summary>
        public IList<T> Query<T>() where T : class
        {
            var parts = new List<object>();
            if (Instance != null)
            {
                var locationPoint = Instance.Location as ILocationPoint;
                if (locationPoint != null && locationPoint.Point != null)
                {
                    parts.Add(new RevitPoint(locationPoint.Point));
                }
                var locationCurve = Instance.Location as ILocationCurve;
                if (locationCurve != null && locationCurve.Curve != null)
                {
                    parts.Add(locationCurve.Curve);
                }
                var solid = typeof(T) == typeof(IRevitPoint) ? null : Solid;
                if (solid != null)
                {
                    parts.Add(solid);
                    parts.AddRange(solid.Faces.Cast<IFace>());
                }
            }
            return parts.OfType<T>().ToList();
        }
    }
}
