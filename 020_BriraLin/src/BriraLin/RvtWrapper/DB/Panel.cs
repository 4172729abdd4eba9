/*
 * Wraps a host panel instance on top of the FamilyInstance wrapper. It adds the panel's lockable
 * flag, its panel type and its transform.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Panel and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Panel), typeof(IPanel), typeof(Panel))]
    public class Panel : FamilyInstance, IPanel
    {
        public Panel(DB.Panel panel)
            : base(panel)
        {
        }

        protected Panel()
            : base((DB.FamilyInstance)null)
        {
        }

        public DB.Panel RvtPanel => (DB.Panel)RvtElement;

        public bool Lockable => RvtPanel.Lockable;

        public IPanelType PanelType
        {
            get { return Utils.Wrap<IPanelType>(RvtPanel.PanelType); }
            // Uses an as cast, so a value that is not a host PanelType is assigned as null.
            set { RvtPanel.PanelType = Convert.getRevitObject(value) as DB.PanelType; }
        }

        /// <summary>
        /// Read from the host on each access and wrapped with Utils.Wrap.
        /// </summary>
        public ITransform Transform => Utils.Wrap<ITransform>(RvtPanel.Transform);
    }
}
