/*
 * Wraps a Revit link type so core code can check whether the link is loaded and load it, getting
 * the outcome back as a disposable wrapper.
 */
using RvtOut = Autodesk.Revit.DB;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RvtWrapper.DB
{
    [Mappings.WrapperMapping(typeof(RvtOut.RevitLinkType), typeof(Core.DB.IRevitLinkType), typeof(RevitLinkType))]
    public class RevitLinkType : ElementType, Core.DB.IRevitLinkType
    {
        /// <summary>
        /// Wrapper-compatible wrapper to RevitLinkType API instance
        /// </summary>
        public RvtOut.RevitLinkType RvtLinkType { get { return this.I as RvtOut.RevitLinkType; } }

        public bool IsLoaded { get { return RvtLinkType.IsLoaded; } }

        public Core.DB.IRevitLinkLoadResult Load()
        {
            // The caller owns the returned RevitLinkLoadResult and disposes it.
            return new RevitLinkLoadResult(RvtLinkType.Load());
        }
    }
}
