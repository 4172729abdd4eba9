/*
 * Adapts a host CurtainGrid to ICurtainGrid. The APIObject base holds the host object and
 * RvtCurtainGrid casts it back; no other members are added here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host CurtainGrid and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.CurtainGrid), typeof(ICurtainGrid), typeof(CurtainGrid))]
    public class CurtainGrid : APIObject, ICurtainGrid
    {
        public CurtainGrid(DB.CurtainGrid curtainGrid)
            : base(curtainGrid)
        {
        }

        protected CurtainGrid()
            : base((DB.APIObject)null)
        {
        }

        public DB.CurtainGrid RvtCurtainGrid => (DB.CurtainGrid)RvtAPIObject;
    }
}
