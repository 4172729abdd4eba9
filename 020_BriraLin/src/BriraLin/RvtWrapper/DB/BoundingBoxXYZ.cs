using BriraLin.RvtWrapper.Core.DB;
using RvtBoundingBox = Autodesk.Revit.DB.BoundingBoxXYZ;

namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// Wraps a Revit bounding box; Max, Min and Transform are held on this wrapper as their own
    /// properties.
    /// </summary>
    public class BoundingBoxXYZ : APIObject, IBoundingBoxXYZ
    {
        public BoundingBoxXYZ(Autodesk.Revit.DB.BoundingBoxXYZ boundingBoxXYZ)
            : base(boundingBoxXYZ)
        {
        }

        protected BoundingBoxXYZ()
        {
        }

        public RvtBoundingBox RevitBoundingBoxXyz { get; }
        public XYZ Max { get; set; }
        public XYZ Min { get; set; }
        public ITransform Transform { get; set; }
    }
}
