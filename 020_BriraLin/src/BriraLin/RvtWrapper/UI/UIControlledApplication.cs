/*
 * Gives the wrapper layer the host's startup UI application: ribbon tabs and panels, add-in
 * command bindings, add-in loading, dockable panes and UI events. Host results come back through
 * Utils.Wrap. Wrapper arguments go in through Convert.getRevitObject, through numeric enum casts
 * or, for pane ids, through a new host id built from the Guid. Each event accessor hands the
 * wrapper handler to EventBridge with a factory that builds wrapper args from the host's. For
 * Idling, DialogBoxShowing and ViewActivating, a second callback carries the wrapper args' outcome
 * onto the host args.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.UI
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host UIControlledApplication and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.UI.UIControlledApplication), typeof(Core.UI.IUIControlledApplication), typeof(UIControlledApplication))]
    public class UIControlledApplication : Core.UI.IUIControlledApplication
    {
        /// <summary>
        /// The wrapped host object; it is set only by the constructor and read by every member.
        /// </summary>
        public Autodesk.Revit.UI.UIControlledApplication RvtUIControlledApplication { get; private set; }

        public UIControlledApplication(Autodesk.Revit.UI.UIControlledApplication uIControlledApplication)
        {
            RvtUIControlledApplication = uIControlledApplication;
        }

        public IAddInId ActiveAddInId => Utils.Wrap<IAddInId>(RvtUIControlledApplication.ActiveAddInId);

        public Core.UI.IExternalApplicationArray LoadedApplications => Utils.Wrap<Core.UI.IExternalApplicationArray>(RvtUIControlledApplication.LoadedApplications);

        public bool IsLateAddinLoading => RvtUIControlledApplication.IsLateAddinLoading;

        public Core.ApplicationServices.IControlledApplication ControlledApplication => Utils.Wrap<Core.ApplicationServices.IControlledApplication>(RvtUIControlledApplication.ControlledApplication);

        public void CreateRibbonTab(string tabName) => RvtUIControlledApplication.CreateRibbonTab(tabName);

        /// <summary>
        /// Tab is cast by numeric value to the host's Tab, so both enums must keep equal values.
        /// </summary>
        public Core.UI.IRibbonPanel CreateRibbonPanel(Core.UI.Tab tab, string panelName) => Utils.Wrap<Core.UI.IRibbonPanel>(RvtUIControlledApplication.CreateRibbonPanel((Autodesk.Revit.UI.Tab)tab, panelName));

        public Core.UI.IRibbonPanel CreateRibbonPanel(string panelName) => Utils.Wrap<Core.UI.IRibbonPanel>(RvtUIControlledApplication.CreateRibbonPanel(panelName));

        public Core.UI.IRibbonPanel CreateRibbonPanel(string tabName, string panelName) => Utils.Wrap<Core.UI.IRibbonPanel>(RvtUIControlledApplication.CreateRibbonPanel(tabName, panelName));

        /// <summary>
        /// Each call builds a new list of wrappers, so adding to or removing from it leaves the
        /// host's panels unchanged.
        /// </summary>
        public List<Core.UI.IRibbonPanel> GetRibbonPanels(string tabName) => RvtUIControlledApplication.GetRibbonPanels(tabName).Select(x => Utils.Wrap<Core.UI.IRibbonPanel>(x)).ToList();

        public List<Core.UI.IRibbonPanel> GetRibbonPanels(Core.UI.Tab tab) => RvtUIControlledApplication.GetRibbonPanels((Autodesk.Revit.UI.Tab)tab).Select(x => Utils.Wrap<Core.UI.IRibbonPanel>(x)).ToList();

        public List<Core.UI.IRibbonPanel> GetRibbonPanels() => RvtUIControlledApplication.GetRibbonPanels().Select(x => Utils.Wrap<Core.UI.IRibbonPanel>(x)).ToList();

        /// <summary>
        /// If the id does not map to a host RevitCommandId, the as cast hands null to the host.
        /// </summary>
        public Core.UI.IAddInCommandBinding CreateAddInCommandBinding(Core.UI.IRevitCommandId cmdId) => Utils.Wrap<Core.UI.IAddInCommandBinding>(RvtUIControlledApplication.CreateAddInCommandBinding(Convert.getRevitObject(cmdId) as Autodesk.Revit.UI.RevitCommandId));

        public void RemoveAddInCommandBinding(Core.UI.IRevitCommandId cmdId) => RvtUIControlledApplication.RemoveAddInCommandBinding(Convert.getRevitObject(cmdId) as Autodesk.Revit.UI.RevitCommandId);

        public void LoadAddIn(string path) => RvtUIControlledApplication.LoadAddIn(path);

        public void LoadPackageContents(string path) => RvtUIControlledApplication.LoadPackageContents(path);

        /// <summary>
        /// A fresh host DockablePaneId is built from the wrapper id's Guid on each call, so equal
        /// Guids name the same pane.
        /// </summary>
        public Core.UI.IDockablePane GetDockablePane(Core.UI.DockablePaneId id) => Utils.Wrap<Core.UI.IDockablePane>(RvtUIControlledApplication.GetDockablePane(new Autodesk.Revit.UI.DockablePaneId(id.Guid)));

        /// <summary>
        /// A DockablePaneProvider already owns a host provider and passes it through
        /// GetRevitProvider. Any other wrapper-layer provider is wrapped in
        /// DockablePaneProviderAdapter so the host can call it.
        /// </summary>
        public void RegisterDockablePane(Core.UI.DockablePaneId id, string suggestedName, Core.UI.IIDockablePaneProvider provider) =>
            RvtUIControlledApplication.RegisterDockablePane(new Autodesk.Revit.UI.DockablePaneId(id.Guid), suggestedName, provider is DockablePaneProvider wrapper ? wrapper.GetRevitProvider : new DockablePaneProviderAdapter(provider));

        /// <summary>The host's provider interface over a provider of the wrapper layer.</summary>
        private class DockablePaneProviderAdapter : Autodesk.Revit.UI.IDockablePaneProvider
        {
            /// <summary>
            /// The wrapper-layer provider that each host setup call is forwarded to.
            /// </summary>
            private readonly Core.UI.IIDockablePaneProvider provider;

            internal DockablePaneProviderAdapter(Core.UI.IIDockablePaneProvider provider)
            {
                this.provider = provider;
            }

            /// <summary>
            /// Wraps the host's setup data in a new DockablePaneProviderData, so whatever the
            /// provider sets on it is written straight into the host data.
            /// </summary>
            public void SetupDockablePane(Autodesk.Revit.UI.DockablePaneProviderData data) => provider.SetupDockablePane(new DockablePaneProviderData(data));
        }
    

        public event EventHandler<Core.UI.DisplayingOptionsDialogEventArgs> DisplayingOptionsDialog
        {
            // The factory ignores the host args and builds empty wrapper args; no outcome is
            // carried back to the host.
            add { RvtUIControlledApplication.DisplayingOptionsDialog += EventBridge.Add<Autodesk.Revit.UI.Events.DisplayingOptionsDialogEventArgs, Core.UI.DisplayingOptionsDialogEventArgs>(RvtUIControlledApplication, "DisplayingOptionsDialog", this, value, e => new Core.UI.DisplayingOptionsDialogEventArgs()); }
            // Detaches whatever EventBridge.Remove returns for this host object, event name and
            // handler. The host drops it only if it equals the delegate that Add attached.
            remove { RvtUIControlledApplication.DisplayingOptionsDialog -= EventBridge.Remove<Autodesk.Revit.UI.Events.DisplayingOptionsDialogEventArgs>(RvtUIControlledApplication, "DisplayingOptionsDialog", value); }
        }
        public event EventHandler<Core.UI.IdlingEventArgs> Idling
        {
            // The callback reads the wrapper args: if a handler set RaiseWithoutDelay, the host
            // args get SetRaiseWithoutDelay.
            add { RvtUIControlledApplication.Idling += EventBridge.Add<Autodesk.Revit.UI.Events.IdlingEventArgs, Core.UI.IdlingEventArgs>(RvtUIControlledApplication, "Idling", this, value, e => new Core.UI.IdlingEventArgs(), (a, e) => { if (a.RaiseWithoutDelay) e.SetRaiseWithoutDelay(); }); }
            remove { RvtUIControlledApplication.Idling -= EventBridge.Remove<Autodesk.Revit.UI.Events.IdlingEventArgs>(RvtUIControlledApplication, "Idling", value); }
        }
        public event EventHandler<Core.UI.DialogBoxShowingEventArgs> DialogBoxShowing
        {
            // The wrapper args carry the dialog id. A Result of -1 leaves the host's answer alone,
            // while any other value, say 1, is passed to OverrideResult.
            add { RvtUIControlledApplication.DialogBoxShowing += EventBridge.Add<Autodesk.Revit.UI.Events.DialogBoxShowingEventArgs, Core.UI.DialogBoxShowingEventArgs>(RvtUIControlledApplication, "DialogBoxShowing", this, value, e => new Core.UI.DialogBoxShowingEventArgs(e.DialogId), (a, e) => { if (a.Result != -1) e.OverrideResult(a.Result); }); }
            remove { RvtUIControlledApplication.DialogBoxShowing -= EventBridge.Remove<Autodesk.Revit.UI.Events.DialogBoxShowingEventArgs>(RvtUIControlledApplication, "DialogBoxShowing", value); }
        }
        public event EventHandler<Core.UI.ApplicationClosingEventArgs> ApplicationClosing
        {
            add { RvtUIControlledApplication.ApplicationClosing += EventBridge.Add<Autodesk.Revit.UI.Events.ApplicationClosingEventArgs, Core.UI.ApplicationClosingEventArgs>(RvtUIControlledApplication, "ApplicationClosing", this, value, e => new Core.UI.ApplicationClosingEventArgs()); }
            remove { RvtUIControlledApplication.ApplicationClosing -= EventBridge.Remove<Autodesk.Revit.UI.Events.ApplicationClosingEventArgs>(RvtUIControlledApplication, "ApplicationClosing", value); }
        }
        public event EventHandler<Core.UI.ViewActivatedEventArgs> ViewActivated
        {
            // The document and both views are wrapped; a missing view stays null because
            // Utils.Wrap maps null to default.
            add { RvtUIControlledApplication.ViewActivated += EventBridge.Add<Autodesk.Revit.UI.Events.ViewActivatedEventArgs, Core.UI.ViewActivatedEventArgs>(RvtUIControlledApplication, "ViewActivated", this, value, e => new Core.UI.ViewActivatedEventArgs(Utils.Wrap<IDocument>(e.Document), Utils.Wrap<IView>(e.PreviousActiveView), Utils.Wrap<IView>(e.CurrentActiveView))); }
            remove { RvtUIControlledApplication.ViewActivated -= EventBridge.Remove<Autodesk.Revit.UI.Events.ViewActivatedEventArgs>(RvtUIControlledApplication, "ViewActivated", value); }
        }
        public event EventHandler<Core.UI.ViewActivatingEventArgs> ViewActivating
        {
            // Wraps the document, the current view and the view about to open. If a wrapper
            // handler cancelled, the callback cancels the host args too.
            add { RvtUIControlledApplication.ViewActivating += EventBridge.Add<Autodesk.Revit.UI.Events.ViewActivatingEventArgs, Core.UI.ViewActivatingEventArgs>(RvtUIControlledApplication, "ViewActivating", this, value, e => new Core.UI.ViewActivatingEventArgs(Utils.Wrap<IDocument>(e.Document), Utils.Wrap<IView>(e.CurrentActiveView), Utils.Wrap<IView>(e.NewActiveView)), (a, e) => { if (a.IsCancelled()) e.Cancel(); }); }
            remove { RvtUIControlledApplication.ViewActivating -= EventBridge.Remove<Autodesk.Revit.UI.Events.ViewActivatingEventArgs>(RvtUIControlledApplication, "ViewActivating", value); }
        }
    }
}
