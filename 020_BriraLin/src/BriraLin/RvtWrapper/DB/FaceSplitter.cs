/*
 * Exposes a host face splitter element through the wrapper interface. Its one member of its own
 * wraps the host's split element id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FaceSplitter and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FaceSplitter), typeof(IFaceSplitter), typeof(FaceSplitter))]
    public class FaceSplitter : Element, IFaceSplitter
    {
        public FaceSplitter(DB.FaceSplitter faceSplitter)
            : base(faceSplitter)
        {
        }

        /// <summary>
        /// The cast on null picks the base constructor overload that takes a host element.
        /// </summary>
        protected FaceSplitter()
            : base((DB.Element)null)
        {
        }

        public DB.FaceSplitter RvtFaceSplitter => (DB.FaceSplitter)RvtElement;

        public IElementId SplitElementId => Utils.Wrap<IElementId>(RvtFaceSplitter.SplitElementId);
    }
}
