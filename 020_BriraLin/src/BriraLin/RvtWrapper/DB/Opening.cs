/*
 * Wraps a Revit opening, showing its host, its boundary rectangle or boundary curves, and whether
 * the boundary is rectangular. Each read goes to the underlying Revit opening, and the results are
 * converted to wrapper types.
 */
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RvtWrapper.DB
{
    using Core.DB;

    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Opening), typeof(Core.DB.IOpening), typeof(Opening))]
    public class Opening : 
        Element, 
        IOpening
    {
        public Opening(Autodesk.Revit.DB.Opening opening)
            : base(opening)
        {
        }

        protected Opening()
        {
        }

        public bool IsRectBoundary { get { return RevitOpening.IsRectBoundary; } }

        public Autodesk.Revit.DB.Opening RevitOpening { get { return (Autodesk.Revit.DB.Opening)RevitElement; } }

        public IElement Host { get { return RevitOpening.Host.ToDom(); } }

        public IList<XYZ> BoundaryRect
        {
            get
            {
                // The rectangle's Revit points are copied into new wrapper points, so editing the
                // returned list does not change the opening.
                var pts = RevitOpening.BoundaryRect.ToList();
                return pts.Select(xyz => new XYZ(xyz.X, xyz.Y, xyz.Z)).ToList();
            }
        }

        public ICurveArray BoundaryCurves { get { return RevitOpening.BoundaryCurves.ToDom(); } }
    }
}
