/*
 * Holds a Revit LinkElementId, built from an existing one, from a host element id alone, or from a
 * link instance id plus an element id. It exposes the three ids as ElementId wrappers built on
 * each read.
 */
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    internal class LinkElementId : ILinkElementId
    {

        #region Construction
        public LinkElementId(Autodesk.Revit.DB.LinkElementId linkElementId)
        {
            RvtLinkElementId = linkElementId;
        }

        /// <summary>
        /// Identifies an element in the host document, with no link instance.
        /// </summary>
        public LinkElementId(Autodesk.Revit.DB.ElementId elementId)
        {
            RvtLinkElementId = new Autodesk.Revit.DB.LinkElementId(elementId);
        }

        /// <summary>
        /// Order matters: the link instance id comes first, then the id of the element inside the
        /// linked document.
        /// </summary>
        public LinkElementId(Autodesk.Revit.DB.ElementId linkInstanceId, Autodesk.Revit.DB.ElementId elementId)
        {
            RvtLinkElementId = new Autodesk.Revit.DB.LinkElementId(linkInstanceId, elementId);
        }
        #endregion

        #region Members
        public IElementId HostElementId
        {
            get
            {
                // A new wrapper is built on every read, so two reads return different wrapper
                // objects around the same Revit value.
                return new ElementId(RvtLinkElementId.HostElementId);
            }
        }

        public IElementId LinkedElementId
        {
            get
            {
                return new ElementId(RvtLinkElementId.LinkedElementId);
            }
        }

        public IElementId LinkInstanceId
        {
            get
            {
                return new ElementId(RvtLinkElementId.LinkInstanceId);
            }
        }
        #endregion

        #region Properties Impl
        /// <summary>
        /// Private setter, so only the constructors assign it.
        /// </summary>
        internal Autodesk.Revit.DB.LinkElementId RvtLinkElementId { get; private set; }

        #endregion
    }
}
