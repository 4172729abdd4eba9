/*
 * Wraps the host's failures accessor, which is the object a preprocessor receives. Messages are
 * handed out wrapped and taken back unwrapped when deleting warnings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FailuresAccessor and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FailuresAccessor), typeof(IFailuresAccessor), typeof(FailuresAccessor))]
    public class FailuresAccessor : APIObject, IFailuresAccessor
    {
        public FailuresAccessor(DB.FailuresAccessor failuresAccessor)
            : base(failuresAccessor)
        {
        }

        protected FailuresAccessor()
            : base((DB.APIObject)null)
        {
        }

        public DB.FailuresAccessor RvtFailuresAccessor => (DB.FailuresAccessor)RvtAPIObject;

        /// <summary>
        /// The message goes through Convert.getRevitObject and an as cast, so one that is not a
        /// host message accessor reaches the host as null.
        /// </summary>
        public void DeleteWarning(IFailureMessageAccessor failure) => RvtFailuresAccessor.DeleteWarning(Convert.getRevitObject(failure) as DB.FailureMessageAccessor);

        public void DeleteAllWarnings() => RvtFailuresAccessor.DeleteAllWarnings();

        public IList<IFailureMessageAccessor> GetFailureMessages() => RvtFailuresAccessor.GetFailureMessages().Select(x => Utils.Wrap<IFailureMessageAccessor>(x)).ToList();

        /// <summary>
        /// The severity is cast to the host enum by its number, and the filtered messages are
        /// wrapped into a new list.
        /// </summary>
        public IList<IFailureMessageAccessor> GetFailureMessages(FailureSeverity severity) => RvtFailuresAccessor.GetFailureMessages((DB.FailureSeverity)severity).Select(x => Utils.Wrap<IFailureMessageAccessor>(x)).ToList();
    }
}
