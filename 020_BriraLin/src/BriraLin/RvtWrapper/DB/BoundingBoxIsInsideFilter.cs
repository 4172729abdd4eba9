using System;
using Autodesk.Revit.DB;
namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// Both constructors build the native filter inside the base call, so the outline is converted
    /// before this object exists.
    /// </summary>
    public class BoundingBoxIsInsideFilter :BriraLin.RvtWrapper.DB.ElementQuickFilter, BriraLin.RvtWrapper.Core.DB.IBoundingBoxIsInsideFilter
    {
        #region Public Functions
        /// <summary>
        /// Creates a BoundingBoxIsInsideFilter.
        /// </summary>
        /// <param name="boundingBox">
        /// The bounding box to be tested for containment.
        ///             All elements whose bounding box is completely contained in this box pass the filter.
        /// </param>
        public BoundingBoxIsInsideFilter(BriraLin.RvtWrapper.Core.DB.IOutLine boundingBox)
            : base(new Autodesk.Revit.DB.BoundingBoxIsInsideFilter(BriraLin.RvtWrapper.Convert.getRevitObject(boundingBox) as Autodesk.Revit.DB.Outline))
        {
        }

        /// <summary>
        /// Creates a BoundingBoxIsInsideFilter.
        /// </summary>
        /// <param name="boundingBox">
        /// The bounding box to be tested for containment.
        ///             All elements whose bounding box is completely contained in this box pass the filter.
        /// </param>
        /// <param name="tolerance">
        /// The tolerance used when testing the containment.
        /// </param>
        public BoundingBoxIsInsideFilter( BriraLin.RvtWrapper.Core.DB.IOutLine boundingBox, double tolerance)
            : base(new Autodesk.Revit.DB.BoundingBoxIsInsideFilter(BriraLin.RvtWrapper.Convert.getRevitObject(boundingBox) as Autodesk.Revit.DB.Outline, tolerance))
        {
        }
        #endregion
    }
}
