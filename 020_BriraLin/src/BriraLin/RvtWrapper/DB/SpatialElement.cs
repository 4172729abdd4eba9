/*
 * Presents a Revit spatial element through ISpatialElement, adding area, perimeter and boundary
 * loops on top of the Element base that holds the Revit object. Area and Perimeter pass Revit's
 * values through unchanged. Both GetBoundarySegments overloads convert Revit's nested lists into
 * wrapper lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RvtWrapper.DB
{
    [global::Mappings.WrapperMappingAttribute(typeof(Autodesk.Revit.DB.SpatialElement), typeof(BriraLin.RvtWrapper.Core.DB.ISpatialElement), typeof(SpatialElement))]
    public class SpatialElement : Element, BriraLin.RvtWrapper.Core.DB.ISpatialElement, BriraLin.RvtWrapper.Core.DB.IElement, System.IDisposable
    {
        public SpatialElement(Autodesk.Revit.DB.SpatialElement spatialElement)
            : base(spatialElement)
        {
        }

        protected SpatialElement()
        {
        }

        public Autodesk.Revit.DB.SpatialElement RvtSpatialElement
        {
			get
			{
				// Throws InvalidCastException if the base holds an element that is not a Revit
				// SpatialElement.
				return (Autodesk.Revit.DB.SpatialElement)this.RvtElement;
			}
        }

        public double Area
        {
			get
			{
				return this.RvtSpatialElement.Area;
			}
        }

        public double Perimeter
        {
			get
			{
				return this.RvtSpatialElement.Perimeter;
			}
        }

        public IList<IList<BriraLin.RvtWrapper.Core.DB.IBoundarySegment>> GetBoundarySegments()
        {
			// The outer list keeps one entry per Revit boundary loop and each inner list one
			// BoundarySegment wrapper per Revit segment, in the same order. An empty loop stays an
			// empty list, and each call builds new lists and wrappers.
			return this.RvtSpatialElement.GetBoundarySegments().Select(delegate(System.Collections.Generic.IList<Autodesk.Revit.DB.BoundarySegment> part) { return part.Select(delegate(Autodesk.Revit.DB.BoundarySegment item) { return new BoundarySegment(item); }).ToList<BriraLin.RvtWrapper.Core.DB.IBoundarySegment>(); }).ToList<IList<BriraLin.RvtWrapper.Core.DB.IBoundarySegment>>();
        }

        /// <summary>
        /// The options must be this layer's SpatialElementBoundaryOptions; any other implementation
        /// becomes null under as and throws NullReferenceException before Revit is called.
        /// </summary>
        public IList<IList<BriraLin.RvtWrapper.Core.DB.IBoundarySegment>> GetBoundarySegments(BriraLin.RvtWrapper.Core.DB.ISpatialElementBoundaryOptions options)
        {
			return this.RvtSpatialElement.GetBoundarySegments((options as SpatialElementBoundaryOptions).RvtSpatialElementBoundaryOptions).Select(delegate(System.Collections.Generic.IList<Autodesk.Revit.DB.BoundarySegment> part) { return part.Select(delegate(Autodesk.Revit.DB.BoundarySegment item) { return new BoundarySegment(item); }).ToList<BriraLin.RvtWrapper.Core.DB.IBoundarySegment>(); }).ToList<IList<BriraLin.RvtWrapper.Core.DB.IBoundarySegment>>();
        }
    }
}
