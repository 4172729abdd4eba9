/*
 * Wraps a Revit host object, the element kind that other elements can be inserted into. It adds an
 * insert search that returns wrapper ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host HostObject and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.HostObject), typeof(IHostObject), typeof(HostObject))]
    public class HostObject : Element, IHostObject
    {
        public HostObject(DB.HostObject hostObject)
            : base(hostObject)
        {
        }

        protected HostObject()
            : base((DB.Element)null)
        {
        }

        public DB.HostObject RvtHostObject => (DB.HostObject)RvtElement;

        /// <summary>
        /// The four flags go to the host unchanged, and each returned host ElementId is wrapped,
        /// keeping the host order.
        /// </summary>
        public IList<IElementId> FindInserts(bool addRectOpenings, bool includeShadows, bool includeEmbeddedWalls, bool includeSharedEmbeddedInserts) => RvtHostObject.FindInserts(addRectOpenings, includeShadows, includeEmbeddedWalls, includeSharedEmbeddedInserts).Select(x => Utils.Wrap<IElementId>(x)).ToList();
    }
}
