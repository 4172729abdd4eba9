/*
 * Wraps a Revit free-form element as a combinable element and adds only the typed accessor. That
 * accessor recasts the element stored by the base class on each access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FreeFormElement and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FreeFormElement), typeof(IFreeFormElement), typeof(FreeFormElement))]
    public class FreeFormElement : CombinableElement, IFreeFormElement
    {
        public FreeFormElement(DB.FreeFormElement freeFormElement)
            : base(freeFormElement)
        {
        }

        protected FreeFormElement()
            : base((DB.CombinableElement)null)
        {
        }

        public DB.FreeFormElement RvtFreeFormElement => (DB.FreeFormElement)RvtElement;
    }
}
