using System;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// The host's failures processor over the ProcessFailures method of a processor of the wrapper
    /// layer: the host's failures accessor is wrapped for it and its result handed back.
    /// </summary>
    internal class FailuresProcessor : Autodesk.Revit.ApplicationServices.IFailuresProcessor
    {
        private readonly Func<IFailuresAccessor, FailureProcessingResult> processFailures;

        internal FailuresProcessor(Func<IFailuresAccessor, FailureProcessingResult> processFailures)
        {
            this.processFailures = processFailures;
        }

        public void Dismiss(Autodesk.Revit.DB.Document document)
        {
        }

        public Autodesk.Revit.DB.FailureProcessingResult ProcessFailures(Autodesk.Revit.DB.FailuresAccessor data)
        {
            return (Autodesk.Revit.DB.FailureProcessingResult)processFailures(Utils.Wrap<IFailuresAccessor>(data));
        }
    }
}
