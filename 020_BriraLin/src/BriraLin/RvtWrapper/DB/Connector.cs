/*
 * Adapts a host Connector to IConnector. The APIObject base stores the host object and
 * RvtConnector casts RvtAPIObject back to the host type. This class adds nothing beyond that
 * accessor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Connector and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Connector), typeof(IConnector), typeof(Connector))]
    public class Connector : APIObject, IConnector
    {
        public Connector(DB.Connector connector)
            : base(connector)
        {
        }

        protected Connector()
            : base((DB.APIObject)null)
        {
        }

        public DB.Connector RvtConnector => (DB.Connector)RvtAPIObject;
    }
}
