/*
 * Wraps a host filled region. Its boundary loops come back as wrapper curve loops, and a line
 * style id is passed through to the host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilledRegion and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilledRegion), typeof(IFilledRegion), typeof(FilledRegion))]
    public class FilledRegion : Element, IFilledRegion
    {
        public FilledRegion(DB.FilledRegion filledRegion)
            : base(filledRegion)
        {
        }

        protected FilledRegion()
            : base((DB.Element)null)
        {
        }

        public DB.FilledRegion RvtFilledRegion => (DB.FilledRegion)RvtElement;

        public bool IsMasking => RvtFilledRegion.IsMasking;

        /// <summary>
        /// Every boundary loop is wrapped into a new list on each call.
        /// </summary>
        public IList<ICurveLoop> GetBoundaries() => RvtFilledRegion.GetBoundaries().Select(x => Utils.Wrap<ICurveLoop>(x)).ToList();

        /// <summary>
        /// The id goes through an as cast, so a value that is not an ElementId reaches the host as
        /// null.
        /// </summary>
        public void SetLineStyleId(IElementId lineStyleId) => RvtFilledRegion.SetLineStyleId(Convert.getRevitObject(lineStyleId) as DB.ElementId);
    }
}
