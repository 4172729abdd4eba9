/*
 * Presents one host failure definition. Ids come back wrapped, while severities and resolution
 * types cross between the wrapper and host enums by explicit casts. Those casts keep the
 * underlying number, so both enum sets must list matching values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FailureDefinitionAccessor and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FailureDefinitionAccessor), typeof(IFailureDefinitionAccessor), typeof(FailureDefinitionAccessor))]
    public class FailureDefinitionAccessor : APIObject, IFailureDefinitionAccessor
    {
        public FailureDefinitionAccessor(DB.FailureDefinitionAccessor failureDefinitionAccessor)
            : base(failureDefinitionAccessor)
        {
        }

        /// <summary>
        /// The cast on null picks the base constructor overload that takes a host API object.
        /// </summary>
        protected FailureDefinitionAccessor()
            : base((DB.APIObject)null)
        {
        }

        public DB.FailureDefinitionAccessor RvtFailureDefinitionAccessor => (DB.FailureDefinitionAccessor)RvtAPIObject;

        public bool IsValidObject => RvtFailureDefinitionAccessor.IsValidObject;

        public IFailureDefinitionId GetId() => Utils.Wrap<IFailureDefinitionId>(RvtFailureDefinitionAccessor.GetId());

        public FailureSeverity GetSeverity() => (FailureSeverity)RvtFailureDefinitionAccessor.GetSeverity();

        /// <summary>
        /// Each host resolution type is cast to the wrapper enum and copied into a new list, so
        /// changing the returned list leaves the definition unchanged.
        /// </summary>
        public IList<FailureResolutionType> GetApplicableResolutionTypes() => RvtFailureDefinitionAccessor.GetApplicableResolutionTypes().Select(x => (FailureResolutionType)x).ToList();

        public string GetDescriptionText() => RvtFailureDefinitionAccessor.GetDescriptionText();

        public string GetResolutionCaption(FailureResolutionType type) => RvtFailureDefinitionAccessor.GetResolutionCaption((DB.FailureResolutionType)type);

        /// <summary>
        /// The wrapper value is cast to the host enum by its number before the host stores it as
        /// the default.
        /// </summary>
        public void SetDefaultResolutionType(FailureResolutionType type) => RvtFailureDefinitionAccessor.SetDefaultResolutionType((DB.FailureResolutionType)type);

        public FailureResolutionType GetDefaultResolutionType() => (FailureResolutionType)RvtFailureDefinitionAccessor.GetDefaultResolutionType();

        public bool HasResolutions() => RvtFailureDefinitionAccessor.HasResolutions();

        public bool IsResolutionApplicable(FailureResolutionType type) => RvtFailureDefinitionAccessor.IsResolutionApplicable((DB.FailureResolutionType)type);
    }
}
