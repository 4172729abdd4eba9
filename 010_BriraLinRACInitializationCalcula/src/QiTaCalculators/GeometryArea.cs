/*
 * Presents a fixed list of body faces as an area element, so code that reads areas can measure
 * faces directly. The faces are copied once at construction, and Area and Perimeter are summed
 * again from them on every read. Every element-facing member answers with null, a new empty list,
 * false or, for IsValidObject, true; SetEntity throws instead, and equality is by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.ExtensibleStorage;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    /// <summary>
    /// An area given by faces of a body rather than by an area element: its area and perimeter are
    /// the faces' (internal units); it has no element, so it has no document, id, category, location,
    /// parameters or geometry of its own.
    /// </summary>
    public class GeometryArea : IArea
    {
        private readonly IList<ShapeFace> _faces;

        public GeometryArea(IEnumerable<ShapeFace> faces)
        {
            // Copied into a list so later changes to the source sequence do not alter the
            // measures; a null sequence throws here.
            _faces = faces.ToList();
        }

        public double Area
        {
            // Zero for no faces; faces of areas 2.0 and 3.5 give 5.5.
            get { return _faces.Sum(f => f.Face.Area); }
        }

        public double Perimeter
        {
            // Only the first loop of each face counts, so any other loops of a face are left out,
            // and an edge shared by two faces counts once for each: two adjacent 1×1 squares give
            // 8, not their outline's 6.
            get { return _faces.SelectMany(f => f.Face.GetEdgesAsCurveLoops().Take(1)).SelectMany(l => l).Sum(c => c.Length); }
        }

        public IList<IList<IBoundarySegment>> GetBoundarySegments()
        {
            return new List<IList<IBoundarySegment>>();
        }

        public IList<IList<IBoundarySegment>> GetBoundarySegments(ISpatialElementBoundaryOptions options)
        {
            return GetBoundarySegments();
        }

        public ICategory Category { get { return null; } }
        public IDocument Document { get { return null; } }
        public IElementId Id { get { return null; } }
        public IElementId LevelId { get { return null; } }
        public IElementId GroupId { get { return null; } }
        public ILocation Location { get { return null; } }
        public string Name { get; set; }
        public string UniqueId { get { return null; } }
        public bool IsValidObject { get { return true; } }
        public IList<IParameter> Parameters { get { return new List<IParameter>(); } }
        public IGeometryElement get_Geometry(IOptions p0) { return null; }
        public IGeometryElement get_Geometry() { return null; }
        public IParameter get_Parameter(BuiltInParameter p0) { return null; }
        public IParameter get_Parameter(string p0) { return null; }
        public IParameter get_Parameter(IDefinition p0) { return null; }
        public IList<IParameter> GetParameters(string name) { return new List<IParameter>(); }
        public IParameter LookupParameter(string name) { return null; }
        public IBoundingBoxXYZ get_BoundingBox(IView p0) { return null; }
        public IElementId GetTypeId() { return null; }
        public bool CanBeHidden(IView p0) { return false; }
        public bool IsHidden(IView p0) { return false; }
        public ICollection<IElementId> GetMaterialIds(bool p0) { return new List<IElementId>(); }
        public ICollection<IElementId> GetGeneratingElementIds(IGeometryObject p0) { return new List<IElementId>(); }
        public IGeometryObject GetGeometryObjectFromReference(IReference p0) { return null; }
        public ICollection<IElementId> GetValidTypes() { return new List<IElementId>(); }
        public IEntity GetEntity(ISchema p0) { return null; }

        public void SetEntity(IEntity p0)
        {
            // Writing is refused with an exception rather than ignored, while GetEntity answers
            // null.
            throw new InvalidOperationException("An area of faces has no element to keep an entity.");
        }

        public bool Equals(IElement p0)
        {
            // Two instances over the same faces are not equal.
            return ReferenceEquals(this, p0);
        }

        /// <summary>
        /// The faces are not disposed here; they stay with whoever made them.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
