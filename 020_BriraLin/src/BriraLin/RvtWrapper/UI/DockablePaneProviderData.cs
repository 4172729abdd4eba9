/*
 * Lets a wrapper-layer pane provider fill in the host's dockable-pane setup data. Each property
 * reads or writes the held host object at call time. Host values go out through Utils.Wrap, and
 * wrapper values come in through Convert.getRevitObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.UI
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host DockablePaneProviderData and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.UI.DockablePaneProviderData), typeof(Core.UI.IDockablePaneProviderData), typeof(DockablePaneProviderData))]
    public class DockablePaneProviderData : BriraLin.RvtWrapper.DB.APIObject, Core.UI.IDockablePaneProviderData
    {
        public DockablePaneProviderData(Autodesk.Revit.UI.DockablePaneProviderData dockablePaneProviderData)
            : base(dockablePaneProviderData)
        {
        }

        protected DockablePaneProviderData()
            : base((DB.APIObject)null)
        {
        }

        /// <summary>
        /// Explicit cast, so a held object of another type throws InvalidCastException here and in
        /// every member that reads through this property.
        /// </summary>
        public Autodesk.Revit.UI.DockablePaneProviderData RvtDockablePaneProviderData => (Autodesk.Revit.UI.DockablePaneProviderData)RvtAPIObject;

        public Core.UI.IDockablePaneState InitialState
        {
            // Gives null when the host has no initial state, since Utils.Wrap returns default for
            // a null host object.
            get { return Utils.Wrap<Core.UI.IDockablePaneState>(RvtDockablePaneProviderData.InitialState); }
            // The as cast turns a value that does not map to a host DockablePaneState into null
            // before it is stored on the host data.
            set { RvtDockablePaneProviderData.InitialState = Convert.getRevitObject(value) as Autodesk.Revit.UI.DockablePaneState; }
        }

        public System.Windows.FrameworkElement FrameworkElement
        {
            get { return RvtDockablePaneProviderData.FrameworkElement; }
            set { RvtDockablePaneProviderData.FrameworkElement = value; }
        }
    }
}
