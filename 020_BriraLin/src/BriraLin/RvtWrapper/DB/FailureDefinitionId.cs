using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FailureDefinitionId and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FailureDefinitionId), typeof(IFailureDefinitionId), typeof(FailureDefinitionId))]
    public class FailureDefinitionId : APIObject, IFailureDefinitionId
    {
        public FailureDefinitionId(DB.FailureDefinitionId failureDefinitionId)
            : base(failureDefinitionId)
        {
        }

        protected FailureDefinitionId()
            : base((DB.APIObject)null)
        {
        }

        public DB.FailureDefinitionId RvtFailureDefinitionId => (DB.FailureDefinitionId)RvtAPIObject;

        public Guid Guid => RvtFailureDefinitionId.Guid;

        /// <summary>
        /// Two ids are equal when they name the same failure, as the host's ids are.
        /// </summary>
        public override bool Equals(object obj) => obj is FailureDefinitionId other && other.Guid == Guid;

        public override int GetHashCode() => Guid.GetHashCode();
    }
}
