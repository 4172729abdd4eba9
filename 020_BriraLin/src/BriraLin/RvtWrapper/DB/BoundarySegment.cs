using System.Linq;
using Autodesk.Revit.DB;

namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// Holds a native boundary segment directly instead of deriving from APIObject, so it has no
    /// Dispose or IsReadOnly.
    /// </summary>
    public class BoundarySegment : BriraLin.RvtWrapper.Core.DB.IBoundarySegment
    {
        private Autodesk.Revit.DB.BoundarySegment rvtBoundarySegment;
        /// <summary>
        /// 获取revit传入的boundarySegment
        /// </summary>
        public Autodesk.Revit.DB.BoundarySegment RvtBoundarySegment
        {
            get
            {
                return this.rvtBoundarySegment;
            }
            private set
            {
                this.rvtBoundarySegment = value;
            }
        }
        #region Public Functions
        /// <summary>Constructs a new BoundarySegment.</summary>
        public BoundarySegment(Autodesk.Revit.DB.BoundarySegment boundarySegment)
        {
            this.RvtBoundarySegment = boundarySegment;
        }

        public BriraLin.RvtWrapper.Core.DB.ICurve GetCurve()
        {
            return Curve;
        }

        /// <summary>Curve that defines the boundary.</summary>
        public BriraLin.RvtWrapper.Core.DB.ICurve Curve
        {
            get
            {
                // A new curve wrapper is built on every read.
                return this.RvtBoundarySegment.GetCurve().ToWrapper() as BriraLin.RvtWrapper.Core.DB.ICurve;
            }
        }

        /// <summary>Gets the Element owner of the boundary curve.</summary>
        /// <param name="doc">The document that this BoundarySegment belongs to.</param>
        /// <returns>In case the Curve is from wall, the corresponding wall.If there is any trouble, it will return null.</returns>
        public BriraLin.RvtWrapper.Core.DB.IElement GetElement(BriraLin.RvtWrapper.Core.DB.IDocument doc)
        {
            // The document must convert to a native Document; otherwise null is passed to the
            // native GetElement.
            var rDoc = doc.ToRevitObject() as Autodesk.Revit.DB.Document;
            // When the native call gives null, the result depends on what ToWrapper does with
            // null.
            return this.RvtBoundarySegment.GetElement(rDoc).ToWrapper() as BriraLin.RvtWrapper.Core.DB.IElement;
        }
        #endregion
    }
}
