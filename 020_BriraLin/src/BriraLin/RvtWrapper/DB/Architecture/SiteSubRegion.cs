/*
 * Wraps a Revit site subregion behind the core ISiteSubRegion interface. Both Create overloads
 * unwrap the core document and curve loops by casting them to this library's wrapper types, pass
 * the Revit objects to Revit's own SiteSubRegion.Create, and wrap what it returns. Arguments of
 * any other implementation fail the cast with InvalidCastException.
 */
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RvtWrapper.DB.Architecture
{
    internal class SiteSubRegion : Core.DB.Architecture.ISiteSubRegion
    {
        private Autodesk.Revit.DB.Architecture.SiteSubRegion _siteSubRegion;
        
        internal SiteSubRegion(Autodesk.Revit.DB.Architecture.SiteSubRegion siteSubRegion)
        {
            RvtSiteSubRegion = siteSubRegion;
        }

        public static Core.DB.Architecture.ISiteSubRegion Create(Core.DB.IDocument document, IList<Core.DB.ICurveLoop> curveLoops)
        {
            return new SiteSubRegion(Autodesk.Revit.DB.Architecture.SiteSubRegion.Create(
                ((Document)document).RvtDocument,
                curveLoops.Select(i => ((CurveLoop)i).RvtCurveLoop).ToList()));
        }

        /// <summary>
        /// Same as the first overload, but also names the topography surface that hosts the
        /// subregion.
        /// </summary>
        public static Core.DB.Architecture.ISiteSubRegion Create(Core.DB.IDocument document, IList<Core.DB.ICurveLoop> curveLoops, Core.DB.IElementId hostTopoSurfaceId)
        {
            return new SiteSubRegion(Autodesk.Revit.DB.Architecture.SiteSubRegion.Create(
                ((Document)document).RvtDocument,
                curveLoops.Select(i => ((CurveLoop)i).RvtCurveLoop).ToList(),
                ((ElementId)hostTopoSurfaceId).RvtElementId));
        }

        public Core.DB.IElementId HostId
        {
            // Builds a new wrapper on each read, so two reads give distinct objects.
            get { return new ElementId(RvtSiteSubRegion.HostId); }
        }

        public Core.DB.Architecture.ITopographySurface TopographySurface
        {
            get { return new TopographySurface(RvtSiteSubRegion.TopographySurface); }
        }

        internal Autodesk.Revit.DB.Architecture.SiteSubRegion RvtSiteSubRegion
        {
            get { return _siteSubRegion; }
            // Assigned only by the constructor.
            private set { _siteSubRegion = value; }
        }
    }
}
