/*
 * Adapts a host ConnectorManager to IConnectorManager. The constructor hands the host object to
 * the APIObject base, and RvtConnectorManager casts the stored RvtAPIObject back. The protected
 * constructor passes null, in which case the cast yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host ConnectorManager and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.ConnectorManager), typeof(IConnectorManager), typeof(ConnectorManager))]
    public class ConnectorManager : APIObject, IConnectorManager
    {
        public ConnectorManager(DB.ConnectorManager connectorManager)
            : base(connectorManager)
        {
        }

        protected ConnectorManager()
            : base((DB.APIObject)null)
        {
        }

        public DB.ConnectorManager RvtConnectorManager => (DB.ConnectorManager)RvtAPIObject;
    }
}
