/*
 * Wraps one host failure message. Its definition id and failing element ids come back wrapped, and
 * its severity is cast to the wrapper enum by underlying value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FailureMessageAccessor and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FailureMessageAccessor), typeof(IFailureMessageAccessor), typeof(FailureMessageAccessor))]
    public class FailureMessageAccessor : APIObject, IFailureMessageAccessor
    {
        public FailureMessageAccessor(DB.FailureMessageAccessor failureMessageAccessor)
            : base(failureMessageAccessor)
        {
        }

        protected FailureMessageAccessor()
            : base((DB.APIObject)null)
        {
        }

        public DB.FailureMessageAccessor RvtFailureMessageAccessor => (DB.FailureMessageAccessor)RvtAPIObject;

        /// <summary>
        /// The wrapped id compares equal to another FailureDefinitionId wrapper when their Guids
        /// match.
        /// </summary>
        public IFailureDefinitionId GetFailureDefinitionId() => Utils.Wrap<IFailureDefinitionId>(RvtFailureMessageAccessor.GetFailureDefinitionId());

        public string GetDescriptionText() => RvtFailureMessageAccessor.GetDescriptionText();

        /// <summary>
        /// The host's ids are wrapped one by one into a new list, so edits to that list do not
        /// reach the message.
        /// </summary>
        public ICollection<IElementId> GetFailingElementIds() => RvtFailureMessageAccessor.GetFailingElementIds().Select(x => Utils.Wrap<IElementId>(x)).ToList();

        public FailureSeverity GetSeverity() => (FailureSeverity)RvtFailureMessageAccessor.GetSeverity();
    }
}
