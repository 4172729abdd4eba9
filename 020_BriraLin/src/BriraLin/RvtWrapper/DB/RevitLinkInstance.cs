/*
 * Wraps a Revit link instance so core code can reach the linked model's document; the typed Revit
 * object comes from the stored instance in the base class.
 */
using RvtOut = Autodesk.Revit.DB;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RvtWrapper.DB
{
    [Mappings.WrapperMapping(typeof(RvtOut.RevitLinkInstance), typeof(Core.DB.IRevitLinkInstance), typeof(RevitLinkInstance))]
    public class RevitLinkInstance : Instance, Core.DB.IRevitLinkInstance
    {
        public RevitLinkInstance(Autodesk.Revit.DB.RevitLinkInstance revitLinkInstance)
            : base(revitLinkInstance)
        {
        }

        protected RevitLinkInstance()
        {
        }

        /// <summary>
        /// Wrapper-compatible wrapper to RevitLinkInstance API instance
        /// </summary>
        public RvtOut.RevitLinkInstance RvtLinkInstance { get { return this.I as RvtOut.RevitLinkInstance; } }

        public Core.DB.IDocument GetLinkDocument()
        {
             // RvtLinkInstance is null when the stored element is not a link instance, and a fresh
             // Document wrapper is built on each call.
             return new Document(RvtLinkInstance.GetLinkDocument());
        }    
    }
}
