/*
 * Wraps a Revit topography surface behind ITopographySurface and copies point coordinates between
 * the wrapper XYZ and Revit XYZ types. Create converts the input points, builds the surface in the
 * underlying Revit document and wraps it. The point getters read through the typed Owner and
 * convert back.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Architecture;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;

namespace BriraLin.RvtWrapper.DB.Architecture
{
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Architecture.TopographySurface), typeof(ITopographySurface), typeof(TopographySurface))]
    public partial class TopographySurface : Element, ITopographySurface
    {
        public TopographySurface(Autodesk.Revit.DB.Architecture.TopographySurface topographySurface)
            : base(topographySurface)
        {
        }

        protected TopographySurface()
        {
        }

        public static ITopographySurface Create(IDocument document, IList<XYZ> points)
        {
            // Each input point becomes a new Revit XYZ with the same coordinates.
            var revitPoints = (from point in points select new Autodesk.Revit.DB.XYZ(point.X, point.Y, point.Z)).ToList();

            // The as-cast yields null unless document is the wrapper Document, and reading Owner
            // then throws.
            return new TopographySurface(Autodesk.Revit.DB.Architecture.TopographySurface.Create((document as Document).Owner, revitPoints));
        }

        public IList<XYZ> GetBoundaryPoints()
        {
            return (from p in this.Owner.GetBoundaryPoints() select new XYZ(p.X, p.Y, p.Z)).ToList();
        }

        public IList<XYZ> GetPoints()
        {
            return (from p in this.Owner.GetPoints() select new XYZ(p.X, p.Y, p.Z)).ToList();
        }

        /// <summary>
        /// Typed view of the base Owner, null if the wrapped element is not a topography surface.
        /// </summary>
        private new Autodesk.Revit.DB.Architecture.TopographySurface Owner
        {
            get { return base.Owner as Autodesk.Revit.DB.Architecture.TopographySurface; }
        }
    }
}
