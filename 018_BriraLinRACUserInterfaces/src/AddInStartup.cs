using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;

using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Core.GclAddIn;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Framework.Events;
using BriraLin.RAC.UserInterfaces.Addins.Addins;
using BriraLin.RAC.UserInterfaces.Addins.Data;
using BriraLin.RAC.UserInterfaces.Addins.Ribbon;
using BriraLin.RAC.UserInterfaces.Addins.Ribbon.XmlData;
using BriraLin.RAC.UserInterfaces.Addins.ShowUpdater.ConcreteUpdaters;
using BriraLin.RAC.UserInterfaces.Addins.ShowUpdater.ConcreteUpdaters.ZhuangShiShowUpdaters;
using BriraLin.RAC.UserInterfaces.Helpers.UIHelper.RvtHelpers;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.ServiceLocation;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// The add-in's start: Revit creates it from the manifest (BriraLinRac.cfg names it) and calls
    /// OnStartup once. It composes the MEF container over the add-in's assemblies, builds the
    /// ribbon from the ribbon config (RAC.addin, beside the add-in's dll), registers the dockable
    /// panes and the show updaters, loads the software data and ties the project file to the
    /// document's open and save. A piece that is missing or refuses is logged and the rest starts.
    /// </summary>
    public partial class AddInStartup : IExternalApplication
    {
        /// <summary>
        /// The ribbon config read by the Addins/Ribbon/XmlData classes.
        /// </summary>
        public const string RibbonConfigFileName = "RAC.addin";

        private static AddInStartup _instance;

        private CompositionContainer _container;
        private readonly List<UpdaterId> _updaterIds = new List<UpdaterId>();

        /// <summary>
        /// Revit creates the instance the commands reach through GetInstance.
        /// </summary>
        public AddInStartup()
        {
            _instance = this;
        }

        public static AddInStartup GetInstance()
        {
            return _instance ?? (_instance = new AddInStartup());
        }

        /// <summary>
        /// The add-in's container (MEF), as a service locator.
        /// </summary>
        public IServiceLocator IoCContainer { get; private set; }

        /// <summary>
        /// The folder of the add-in's assemblies and its ribbon config.
        /// </summary>
        public static string AddInFolder
        {
            get { return Path.GetDirectoryName(typeof(AddInStartup).Assembly.Location); }
        }

        public Result OnStartup(UIControlledApplication application)
        {
            FrameworkSetting.Logger = new BriraLin.Framework.Logger.Logger("BriraLin.RAC");
            AppDomain.CurrentDomain.AssemblyResolve += ResolveFromAddInFolder;

            _container = new CompositionContainer(CreateCatalog(AddInFolder));
            MefContainer.Container = _container;
            IoCContainer = new MefServiceLocatorAdapter(_container);
            ServiceLocator.SetLocatorProvider(() => IoCContainer);
            RegisterEventAggregator();
            RegisterSelectionWatcher(application);

            // The licence check runs first; refused, the add-in stays unlicensed and offers activation.
            Run("licence", () => StateMachine.LicenseManagerState.State.Start());
            Run("ribbon", () => CreateRibbon(application, Path.Combine(AddInFolder, RibbonConfigFileName)));
            Run("dockable panes", () => RegisterDockablePanes(application));
            Run("updaters", RegisterUpdaters);
            Run("software data", () => _container.GetExportedValue<ISoftwareDataService>().LoadSoftwareData());

            application.ControlledApplication.DocumentOpened += OnDocumentOpened;
            application.ControlledApplication.DocumentSaved += OnDocumentSaved;
            application.ControlledApplication.DocumentSavedAs += OnDocumentSavedAs;
            application.ControlledApplication.DocumentChanged += OnDocumentChanged;
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            application.ControlledApplication.DocumentOpened -= OnDocumentOpened;
            application.ControlledApplication.DocumentSaved -= OnDocumentSaved;
            application.ControlledApplication.DocumentSavedAs -= OnDocumentSavedAs;
            application.ControlledApplication.DocumentChanged -= OnDocumentChanged;
            foreach (var updaterId in _updaterIds)
            {
                UpdaterRegistry.UnregisterUpdater(updaterId);
            }
            _updaterIds.Clear();
            if (_container != null)
            {
                Run("cost program", () => _container.GetExportedValue<IAddInAppManager>().ShutdownZaoJia());
                _container.Dispose();
            }
            MefContainer.Container = null;
            IoCContainer = null;
            AppDomain.CurrentDomain.AssemblyResolve -= ResolveFromAddInFolder;
            return Result.Succeeded;
        }

        /// <summary>
        /// One piece of the start: a failure is logged and the start goes on with the rest.
        /// </summary>
        private static void Run(string piece, Action start)
        {
            try
            {
                start();
            }
            catch (Exception ex)
            {
                FrameworkSetting.Logger.Error("start: " + piece + " failed", ex);
            }
        }

        #region container

        /// <summary>
        /// The parts of the add-in's own assemblies (BriraLin.*.dll in its folder). An assembly that
        /// can't be read whole (types deriving from or naming classes the runtime lacks) gives the
        /// parts of the types that can be read; the others are skipped with a log line.
        /// </summary>
        public static AggregateCatalog CreateCatalog(string folder)
        {
            var catalog = new AggregateCatalog();
            foreach (var file in Directory.GetFiles(folder, "BriraLin.*.dll").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.LoadFrom(file);
                }
                catch (Exception ex)
                {
                    FrameworkSetting.Logger.Error("MEF: " + Path.GetFileName(file) + " can't be loaded: " + ex.Message);
                    continue;
                }
                try
                {
                    var assemblyCatalog = new AssemblyCatalog(assembly);
                    Read(assemblyCatalog);
                    catalog.Catalogs.Add(assemblyCatalog);
                }
                catch (Exception)
                {
                    catalog.Catalogs.Add(ReadTypes(assembly));
                }
            }
            return catalog;
        }

        /// <summary>
        /// The parts of the types of the assembly that can be read, one by one.
        /// </summary>
        private static ComposablePartCatalog ReadTypes(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(t => t != null).ToArray();
            }
            var readable = new List<Type>();
            var skipped = new List<string>();
            foreach (var type in types)
            {
                try
                {
                    if (!Read(new TypeCatalog(type)))
                    {
                        continue;
                    }
                    readable.Add(type);
                }
                catch (Exception ex)
                {
                    skipped.Add(type.FullName + " (" + ex.GetType().Name + ")");
                }
            }
            FrameworkSetting.Logger.Info(string.Format("MEF: {0} read type by type: {1} part types, {2} skipped", assembly.GetName().Name, readable.Count, skipped.Count));
            foreach (var type in skipped)
            {
                FrameworkSetting.Logger.Debug("MEF: skipped " + type);
            }
            return new TypeCatalog(readable);
        }

        /// <summary>
        /// Reads every part definition of the catalog (MEF reads lazily); true when it has parts.
        /// </summary>
        private static bool Read(ComposablePartCatalog catalog)
        {
            var parts = catalog.Parts.ToList();
            foreach (var part in parts)
            {
                part.ExportDefinitions.ToList();
                part.ImportDefinitions.ToList();
            }
            return parts.Count > 0;
        }

        /// <summary>
        /// Assemblies the add-in's code names by name (assembly-qualified type names) are looked
        /// for in the add-in's folder, which is not the host's.
        /// </summary>
        private static Assembly ResolveFromAddInFolder(object sender, ResolveEventArgs args)
        {
            var path = Path.Combine(AddInFolder, new AssemblyName(args.Name).Name + ".dll");
            return File.Exists(path) ? Assembly.LoadFrom(path) : null;
        }

        /// <summary>
        /// The event aggregator the commands publish to; the waiting popup follows its open and
        /// close messages.
        /// </summary>
        private void RegisterEventAggregator()
        {
            var batch = new CompositionBatch();
            IEventAggregator eventAggregator = new EventAggregator();
            batch.AddExportedValue(eventAggregator);
            // The shell's region manager (the project settings wizard takes it).
            batch.AddExportedValue<Microsoft.Practices.Prism.Regions.IRegionManager>(new Microsoft.Practices.Prism.Regions.RegionManager());
            _container.Compose(batch);
            eventAggregator.GetEvent<MessageEvent<WaitingPopup>>().Subscribe(FollowWaitingPopup, ThreadOption.PublisherThread, true);
        }

        /// <summary>
        /// The selection watcher the add-in's views import: it follows the host's selection from the start.
        /// </summary>
        private void RegisterSelectionWatcher(UIControlledApplication application)
        {
            var batch = new CompositionBatch();
            batch.AddExportedValue(new Common.Utils.SelectionChangedWatcher(application));
            _container.Compose(batch);
        }

        /// <summary>
        /// Opens or closes the waiting window (a WPF window: named only here, so the start itself
        /// runs where WPF doesn't).
        /// </summary>
        private static void FollowWaitingPopup(WaitingPopup popup)
        {
            WaitingPopupWindow.Follow(popup);
        }

        #endregion

        #region ribbon

        /// <summary>
        /// One tab per Ribbon of the config, the add-in's panel (AddinPanel) on it with its buttons;
        /// each button carries the full name of its command class.
        /// </summary>
        private static void CreateRibbon(UIControlledApplication application, string configPath)
        {
            RibbonConfig config;
            using (var stream = File.OpenRead(configPath))
            {
                config = (RibbonConfig)new XmlSerializer(typeof(RibbonConfig)).Deserialize(stream);
            }
            foreach (var ribbon in config.Ribbons ?? new List<Ribbon>())
            {
                application.CreateRibbonTab(ribbon.Name);
                foreach (var panel in ribbon.Panels ?? new List<Addins.Ribbon.XmlData.Panel>())
                {
                    var panelName = AddinPanelProvider.GetPanelName(typeof(AddinPanel));
                    if (application.GetRibbonPanels(ribbon.Name).Any(p => p.Name == panelName))
                    {
                        panelName += "." + panel.Name;
                    }
                    RibbonPanel ribbonPanel = application.CreateRibbonPanel(ribbon.Name, panelName);
                    ribbonPanel.Title = panel.Name;
                    ribbonPanel.Visible = panel.Visible;
                    application.ActiveAddInId.AddLoadedPanel(ribbonPanel);
                    foreach (var button in panel.Buttons ?? new List<ButtonBase>())
                    {
                        AddButton(ribbonPanel, button);
                    }
                }
            }
        }

        private static void AddButton(RibbonPanel ribbonPanel, ButtonBase button)
        {
            var pullDown = button as PullDownButton;
            var split = button as Addins.Ribbon.XmlData.SplitButton;
            if (pullDown == null && split == null)
            {
                var pushButton = (Autodesk.Revit.UI.PushButton)ribbonPanel.AddItem(CreatePushButtonData(button));
                pushButton.SetCustomPropertyValue(AddinPanelProvider.CommandTypeAttribName, button.FullClassName);
                return;
            }
            var data = split != null ? new SplitButtonData(button.Name, button.Description ?? button.Name) : new PulldownButtonData(button.Name, button.Description ?? button.Name);
            SetButtonData(data, button);
            var group = (PulldownButton)ribbonPanel.AddItem(data);
            var items = split != null ? split.PullDownPushButtons : pullDown.PullDownPushButtons;
            foreach (var item in items ?? new List<PullDownPushButton>())
            {
                var pushButton = group.AddPushButton(CreatePushButtonData(item));
                pushButton.SetCustomPropertyValue(AddinPanelProvider.CommandTypeAttribName, item.FullClassName);
            }
        }

        /// <summary>
        /// A button's assembly is its config's Assembly (a file name is looked for beside the
        /// add-in's dll), else the add-in's own.
        /// </summary>
        private static PushButtonData CreatePushButtonData(ButtonBase button)
        {
            var assembly = string.IsNullOrEmpty(button.Assembly)
                ? typeof(AddInStartup).Assembly.Location
                : Path.Combine(AddInFolder, button.Assembly);
            var data = new PushButtonData(button.Name, button.Description ?? button.Name, assembly, button.FullClassName);
            if (!string.IsNullOrEmpty(button.AvailabilityClass))
            {
                data.AvailabilityClassName = button.AvailabilityClass;
            }
            SetButtonData(data, button);
            return data;
        }

        private static void SetButtonData(ButtonData data, ButtonBase button)
        {
            data.ToolTip = button.ToopTip;
            if (!string.IsNullOrEmpty(button.ContextualHelp))
            {
                data.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, button.ContextualHelp));
            }
            if (!string.IsNullOrEmpty(button.Icon) || !string.IsNullOrEmpty(button.LagerIcon) || !string.IsNullOrEmpty(button.ToolTipImage))
            {
                Run("icons of " + button.Name, () => RibbonImages.Set(data, button));
            }
        }

        #endregion

        #region panes and updaters

        /// <summary>
        /// The dockable panes; each pane's registration sits beside the pane's lane and comes into
        /// the build with its pane (Addins/DockablePanes). A pane that can't be made is logged and
        /// the others are registered.
        /// </summary>
        private void RegisterDockablePanes(UIControlledApplication application)
        {
            Run("model pane", () => RegisterModelPane(application));
            Run("choice-set pane", () => RegisterChoiceSetPane(application));
            Run("property pane", () => RegisterPropertyCheckedPane(application));
            Run("added-value pane", () => RegisterAddedValuePane(application));
            Run("component selection pane", () => RegisterSelectComponentsPane(application));
        }

        partial void RegisterModelPane(UIControlledApplication application);
        partial void RegisterChoiceSetPane(UIControlledApplication application);
        partial void RegisterPropertyCheckedPane(UIControlledApplication application);
        partial void RegisterAddedValuePane(UIControlledApplication application);
        partial void RegisterSelectComponentsPane(UIControlledApplication application);

        /// <summary>
        /// The show updaters of the components the add-in creates (tiling and finishes).
        /// </summary>
        private void RegisterUpdaters()
        {
            var updaters = new IUpdater[]
            {
                new ZhuanMoShowUpdater(), new DiMianShowUpdater(), new QiangMianShowUpdater(), new QiangQunShowUpdater(),
                new QiTaMianShowUpdater(), new TianPengShowUpdater(), new TiJiaoShowUpdater()
            };
            foreach (var updater in updaters)
            {
                UpdaterRegistry.RegisterUpdater(updater);
                _updaterIds.Add(updater.GetUpdaterId());
            }
        }

        #endregion

        #region project file

        /// <summary>
        /// A project document opened gets its project model, which loads the project file.
        /// </summary>
        private void OnDocumentOpened(object sender, DocumentOpenedEventArgs e)
        {
            if (e.Document == null || e.Document.IsFamilyDocument)
            {
                return;
            }
            Run("project load", () =>
            {
                var manager = _container.GetExportedValue<IRevitModelManager>();
                var document = new RvtWrapper.DB.Document(e.Document);
                manager.CheckRevitModelOrCreate(document);
                _container.GetExportedValue<IProjectService>().LoadProject(manager.GetRevitModel(document));
            });
        }

        /// <summary>
        /// The components of the elements changed keep no geometry analysed before the change: it is analysed
        /// anew from the elements as they are when next asked for.
        /// </summary>
        private void OnDocumentChanged(object sender, DocumentChangedEventArgs e)
        {
            var rvtDocument = e.GetDocument();
            Run("geometry of changed elements", () =>
            {
                var model = _container.GetExportedValue<IRevitModelManager>().GetRevitModel(new RvtWrapper.DB.Document(rvtDocument));
                if (model == null)
                {
                    return;
                }
                var geometryManager = _container.GetExportedValue<IGeometryManager>();
                foreach (var element in e.GetModifiedElementIds().Select(rvtDocument.GetElement).Where(element => element != null))
                {
                    foreach (var instance in model.ModelComponentManager.GetModelInstances(element.UniqueId))
                    {
                        geometryManager.RemoveGeometry(instance);
                    }
                }
            });
        }

        private void OnDocumentSaved(object sender, DocumentSavedEventArgs e)
        {
            SaveProject(e.Document);
        }

        private void OnDocumentSavedAs(object sender, DocumentSavedAsEventArgs e)
        {
            SaveProject(e.Document);
        }

        /// <summary>
        /// The project file is saved beside the document whenever the document is.
        /// </summary>
        private void SaveProject(Document rvtDocument)
        {
            if (rvtDocument == null || rvtDocument.IsFamilyDocument)
            {
                return;
            }
            Run("project save", () =>
            {
                var model = _container.GetExportedValue<IRevitModelManager>().GetRevitModel(new RvtWrapper.DB.Document(rvtDocument));
                if (model != null)
                {
                    _container.GetExportedValue<IProjectService>().SaveProject(model);
                }
            });
        }

        #endregion
    }
}
