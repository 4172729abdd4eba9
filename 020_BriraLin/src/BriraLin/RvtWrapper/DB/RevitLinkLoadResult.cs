/*
 * Wraps the result of loading a Revit link, exposing the element id and outcome through core
 * types, and passes disposal through to the Revit object.
 */
using System;
using Autodesk.Revit.DB;
using RvtOut = Autodesk.Revit.DB;

namespace BriraLin.RvtWrapper.DB
{
    public class RevitLinkLoadResult : Core.DB.IRevitLinkLoadResult, System.IDisposable
    {
        RvtOut.RevitLinkLoadResult RevitLinkLoadResult_;

        public RvtOut.RevitLinkLoadResult RvtLinkLoadResult
        {
            get { return RevitLinkLoadResult_; }
            private set { RevitLinkLoadResult_ = value; }
        }

        public RevitLinkLoadResult(RvtOut.RevitLinkLoadResult revitLinkLoadResult)
        {
            RevitLinkLoadResult_ = revitLinkLoadResult;
        }

        public void Dispose()
        {
            // test to see if RevitLinkLoadResult_ has Dispose method. If not, just return
            System.Reflection.MethodInfo method = RevitLinkLoadResult_.GetType().GetMethod("Dispose", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic |System.Reflection.BindingFlags.Instance );
            // The lookup runs on the runtime type and includes non-public instance methods; if the
            // field is null, GetType throws before this check.
            if (null == method)
            {
                return;
            }
            RevitLinkLoadResult_.Dispose();
        }

        /// <summary>
        /// Each read builds a new ElementId wrapper.
        /// </summary>
        public Core.DB.IElementId ElementId { get { return new ElementId(RevitLinkLoadResult_.ElementId); }}

        /// <summary>
        /// The cast keeps the numeric value, so RevitLinkLoadResultType must match the Revit enum
        /// value for value.
        /// </summary>
        public Core.DB.RevitLinkLoadResultType LoadResult { get { return (Core.DB.RevitLinkLoadResultType)RevitLinkLoadResult_.LoadResult; } }

    }
}
