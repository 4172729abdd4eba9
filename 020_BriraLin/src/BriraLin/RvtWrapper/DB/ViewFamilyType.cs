/*
 * Wraps a host view family type, an ElementType, and exposes its view family; the host object
 * comes from RvtElement of the element base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host ViewFamilyType and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.ViewFamilyType), typeof(IViewFamilyType), typeof(ViewFamilyType))]
    public class ViewFamilyType : ElementType, IViewFamilyType
    {
        public ViewFamilyType(DB.ViewFamilyType viewFamilyType)
            : base(viewFamilyType)
        {
        }

        protected ViewFamilyType()
            : base((DB.ElementType)null)
        {
        }

        public DB.ViewFamilyType RvtViewFamilyType => (DB.ViewFamilyType)RvtElement;

        /// <summary>
        /// Cast by integer value from the host enum, so both ViewFamily enums must number their
        /// members alike.
        /// </summary>
        public ViewFamily ViewFamily => (ViewFamily)RvtViewFamilyType.ViewFamily;
    }
}
