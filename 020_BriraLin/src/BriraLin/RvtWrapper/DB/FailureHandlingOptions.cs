using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FailureHandlingOptions and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FailureHandlingOptions), typeof(IFailureHandlingOptions), typeof(FailureHandlingOptions))]
    public class FailureHandlingOptions : APIObject, IFailureHandlingOptions
    {
        public FailureHandlingOptions(DB.FailureHandlingOptions failureHandlingOptions)
            : base(failureHandlingOptions)
        {
        }

        protected FailureHandlingOptions()
            : base((DB.APIObject)null)
        {
        }

        public DB.FailureHandlingOptions RvtFailureHandlingOptions => (DB.FailureHandlingOptions)RvtAPIObject;

        public bool IsValidObject => RvtFailureHandlingOptions.IsValidObject;

        public IFailuresPreprocessor GetFailuresPreprocessor() => Utils.Wrap<IFailuresPreprocessor>(RvtFailureHandlingOptions.GetFailuresPreprocessor());

        public IFailureHandlingOptions SetClearAfterRollback(bool p0) => Utils.Wrap<IFailureHandlingOptions>(RvtFailureHandlingOptions.SetClearAfterRollback(p0));

        public IFailureHandlingOptions SetFailuresPreprocessor(IFailuresPreprocessor p0) => Utils.Wrap<IFailureHandlingOptions>(RvtFailureHandlingOptions.SetFailuresPreprocessor(Convert.getRevitObject(p0) as DB.IFailuresPreprocessor));
    }
}
