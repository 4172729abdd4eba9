/*
 * Wraps Revit's duplicate-type-names handler arguments for the core interface. Dispose passes
 * straight through to the Revit object it holds.
 */
using System;

namespace BriraLin.RvtWrapper.DB
{
    internal class DuplicateTypeNamesHandlerArgs : Core.DB.IDuplicateTypeNamesHandlerArgs, IDisposable
    {
        internal Autodesk.Revit.DB.DuplicateTypeNamesHandlerArgs RvtDuplicateTypeNamesHandlerArgs { get; private set; }

        internal DuplicateTypeNamesHandlerArgs(Autodesk.Revit.DB.DuplicateTypeNamesHandlerArgs rvtArgs)
        {
            RvtDuplicateTypeNamesHandlerArgs = rvtArgs;
        }

        public void Dispose()
        {
            RvtDuplicateTypeNamesHandlerArgs.Dispose();
        }
    }
}
