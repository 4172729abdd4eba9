/*
 * Wraps a host panel type as IPanelType. It adds only a typed view over the element held by the
 * FamilySymbol wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host PanelType and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.PanelType), typeof(IPanelType), typeof(PanelType))]
    public class PanelType : FamilySymbol, IPanelType
    {
        public PanelType(DB.PanelType panelType)
            : base(panelType)
        {
        }

        protected PanelType()
            : base((DB.FamilySymbol)null)
        {
        }

        /// <summary>
        /// Throws InvalidCastException if the held element is not a host PanelType.
        /// </summary>
        public DB.PanelType RvtPanelType => (DB.PanelType)RvtElement;
    }
}
