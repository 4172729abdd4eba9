/*
 * Exposes a Revit IntersectionResult through IIntersectionResult. Geometry values are wrapped on
 * each read, and numeric values are passed through unchanged.
 */
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    public class IntersectionResult : IIntersectionResult
    {
        internal Autodesk.Revit.DB.IntersectionResult RvtIntersectionResult { get; private set; }

        /// <summary>
        /// This constructor leaves RvtIntersectionResult null, and the setter is private, so every
        /// getter on such an instance throws.
        /// </summary>
        public IntersectionResult()
        {
        }

        public IntersectionResult(Autodesk.Revit.DB.IntersectionResult intersectionResult)
        {
            RvtIntersectionResult = intersectionResult;
        }

        public double Distance
        {
            get { return RvtIntersectionResult.Distance; }
        }

        public IEdge EdgeObject
        {
            // A new wrapper is built on every read, so two reads do not return the same object.
            get { return RvtIntersectionResult.EdgeObject.Wrap(); }
        }

        public double EdgeParameter
        {
            get { return RvtIntersectionResult.EdgeParameter; }
        }

        public double Parameter
        {
            get { return RvtIntersectionResult.Parameter; }
        }

        public IUV UVPoint
        {
            get { return RvtIntersectionResult.UVPoint.Wrap(); }
        }

        public BriraLin.RvtWrapper.Core.DB.XYZ XYZPoint
        {
            get { return RvtIntersectionResult.XYZPoint.Wrap(); }
        }

        /// <summary>
        /// Point is an alias of XYZPoint and returns the same wrapped point.
        /// </summary>
        public BriraLin.RvtWrapper.Core.DB.XYZ Point
        {
            get { return XYZPoint; }
        }
    }
}
