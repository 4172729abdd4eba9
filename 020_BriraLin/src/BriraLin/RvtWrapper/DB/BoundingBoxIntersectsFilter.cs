using System;
using Autodesk.Revit.DB;
namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// An ElementQuickFilter that matches elements based on the intersection of their bounding box with a given bounding box.
    /// </summary>
    public class BoundingBoxIntersectsFilter : BriraLin.RvtWrapper.DB.ElementQuickFilter, BriraLin.RvtWrapper.Core.DB.IBoundingBoxIntersectsFilter
    {
       #region Public Functions
        /// <summary>
        /// Creates a BoundingBoxIntersectFilter.
        /// </summary>
        /// <param name="boundingBox">
        /// The bounding box to be tested against.
        /// </param>
        public BoundingBoxIntersectsFilter(BriraLin.RvtWrapper.Core.DB.IOutLine boundingBox)
            : base(new Autodesk.Revit.DB.BoundingBoxIntersectsFilter(BriraLin.RvtWrapper.Convert.getRevitObject(boundingBox) as Autodesk.Revit.DB.Outline))
        {
        }

        /// <summary>
        /// Creates a BoundingBoxIntersectFilter.
        /// </summary>
        /// <param name="boundingBox">
        /// The bounding box to be tested against.
        /// </param>
        /// <param name="tolerance">
        /// The tolerance used when testing the intersection.
        /// </param>
        public BoundingBoxIntersectsFilter(BriraLin.RvtWrapper.Core.DB.IOutLine boundingBox, double tolerance)
            : base(new Autodesk.Revit.DB.BoundingBoxIntersectsFilter(BriraLin.RvtWrapper.Convert.getRevitObject(boundingBox) as Autodesk.Revit.DB.Outline, tolerance))
        {
        }
        #endregion
    }
}
