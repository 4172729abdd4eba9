/*
 * Adapts a host AddInId to IAddInId. The constructor hands the host object to the APIObject base,
 * RvtAddInId casts the stored RvtAPIObject back, and GetGUID and GetAddInName forward through it.
 * The protected constructor passes null to the base instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host AddInId and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.AddInId), typeof(IAddInId), typeof(AddInId))]
    public class AddInId : APIObject, IAddInId
    {
        public AddInId(DB.AddInId addInId)
            : base(addInId)
        {
        }

        protected AddInId()
            : base((DB.APIObject)null)
        {
        }

        public DB.AddInId RvtAddInId => (DB.AddInId)RvtAPIObject;

        public Guid GetGUID() => RvtAddInId.GetGUID();

        public string GetAddInName() => RvtAddInId.GetAddInName();
    }
}
