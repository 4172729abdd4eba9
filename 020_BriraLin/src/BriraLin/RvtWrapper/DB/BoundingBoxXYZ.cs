/*
 * Wraps a Revit bounding box so its corners and transform can be read and written as wrapper
 * types. The class adds no fields of its own, so every read and write goes through the Revit
 * object held by the base, converting values in each direction.
 */
using BriraLin.RvtWrapper.Core.DB;
using RvtBoundingBox = Autodesk.Revit.DB.BoundingBoxXYZ;

namespace BriraLin.RvtWrapper.DB
{
    public class BoundingBoxXYZ : APIObject, IBoundingBoxXYZ
    {
        public BoundingBoxXYZ(Autodesk.Revit.DB.BoundingBoxXYZ boundingBoxXYZ)
            : base(boundingBoxXYZ)
        {
        }

        protected BoundingBoxXYZ()
        {
        }

        public RvtBoundingBox RevitBoundingBoxXyz => (RvtBoundingBox)RvtAPIObject;
        public XYZ Max { get => RevitBoundingBoxXyz.Max.ToXYZ(); set => RevitBoundingBoxXyz.Max = value.ToRevitXYZ(); }
        public XYZ Min { get => RevitBoundingBoxXyz.Min.ToXYZ(); set => RevitBoundingBoxXyz.Min = value.ToRevitXYZ(); }
        /// <summary>
        /// The setter casts whatever Convert.getRevitObject returns to a Revit Transform, so a
        /// value that does not map to one throws.
        /// </summary>
        public ITransform Transform { get => Utils.Wrap<ITransform>(RevitBoundingBoxXyz.Transform); set => RevitBoundingBoxXyz.Transform = (Autodesk.Revit.DB.Transform)Convert.getRevitObject(value); }
    }
}
