// A host example for the Revit stand-in (stubs/RevitAPI): it does the host's part of running an add-in and no
// more. It reads the add-in manifests (.addin), loads each add-in's assembly, creates its IExternalApplication by
// FullClassName and calls OnStartup; prints what the add-in registered (ribbon, dockable panes, updaters, external
// events); opens a model file; runs a named external command and prints its Result; calls OnShutdown.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitApplication = Autodesk.Revit.ApplicationServices.Application;

namespace RevitHost
{
    /// <summary>
    /// One application entry of a manifest.
    /// </summary>
    internal class AddInEntry
    {
        public string Manifest;
        public string Name;
        public string AssemblyPath;
        public string FullClassName;
    }

    internal static class Program
    {
        private const string Usage =
            "usage: RevitHost.exe [--addin <manifest file or folder>] [<model file>] [<command FullClassName>]\n" +
            "  Without --addin the manifests are read from the host's add-in folders, where the launcher installs them:\n" +
            "  <common application data>/Autodesk/Revit/Addins/<version> and <application data>/Autodesk/Revit/Addins/<version>.";

        private static int Main(string[] args)
        {
            string addinPath = null;
            var rest = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--addin" && i + 1 < args.Length) addinPath = args[++i];
                else if (args[i] == "--help" || args[i] == "-h") { Console.WriteLine(Usage); return 0; }
                else rest.Add(args[i]);
            }
            string modelPath = rest.Count > 0 ? rest[0] : null;
            string commandName = rest.Count > 1 ? rest[1] : null;

            ShowLogOnConsole();
            var application = new RevitApplication();
            var entries = ReadManifests(addinPath, application.VersionNumber);
            if (entries.Count == 0)
            {
                Console.WriteLine("No add-in manifest found.");
                Console.WriteLine(Usage);
                return 1;
            }

            var controlled = new UIControlledApplication(application);
            var started = new List<Tuple<AddInEntry, IExternalApplication>>();
            foreach (var entry in entries)
            {
                var externalApplication = Start(entry, controlled);
                if (externalApplication != null) started.Add(Tuple.Create(entry, externalApplication));
            }
            PrintRegistered();

            var uiApplication = new UIApplication(application);
            if (!string.IsNullOrEmpty(modelPath))
            {
                Open(uiApplication, modelPath);
            }
            if (!string.IsNullOrEmpty(commandName))
            {
                RunCommand(uiApplication, commandName);
            }

            foreach (var s in started)
            {
                Result result;
                try { result = s.Item2.OnShutdown(controlled); }
                catch (Exception ex) { Console.WriteLine("OnShutdown of {0} failed: {1}", s.Item1.Name, Describe(ex)); continue; }
                Console.WriteLine("OnShutdown of {0}: {1}", s.Item1.Name, result);
            }
            return 0;
        }

        /// <summary>
        /// The add-in's log (log4net) goes to the console, from Info up (RevitHost.exe.config).
        /// </summary>
        private static void ShowLogOnConsole()
        {
            log4net.Config.XmlConfigurator.Configure();
        }

        #region manifests

        private static List<AddInEntry> ReadManifests(string addinPath, string version)
        {
            var files = new List<string>();
            if (!string.IsNullOrEmpty(addinPath))
            {
                if (Directory.Exists(addinPath)) files.AddRange(Directory.GetFiles(addinPath, "*.addin"));
                else files.Add(addinPath);
            }
            else
            {
                foreach (var root in new[] { Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolder.ApplicationData })
                {
                    var folder = Path.Combine(Environment.GetFolderPath(root), "Autodesk", "Revit", "Addins", version);
                    if (Directory.Exists(folder)) files.AddRange(Directory.GetFiles(folder, "*.addin"));
                }
            }

            var entries = new List<AddInEntry>();
            foreach (var file in files)
            {
                XDocument manifest;
                try { manifest = XDocument.Load(file); }
                catch (Exception ex) { Console.WriteLine("Manifest {0} can't be read: {1}", file, ex.Message); continue; }
                if (manifest.Root == null || manifest.Root.Name.LocalName != "RevitAddIns")
                {
                    Console.WriteLine("{0} is no add-in manifest (no RevitAddIns root): skipped", file);
                    continue;
                }
                foreach (var addIn in manifest.Root.Elements("AddIn"))
                {
                    var type = (string)addIn.Attribute("Type");
                    // Only Type, Name or Text, Assembly and FullClassName are read here, while
                    // Revit also requires an AddInId and a VendorId in each entry.
                    var entry = new AddInEntry
                    {
                        Manifest = file,
                        Name = (string)addIn.Element("Name") ?? (string)addIn.Element("Text") ?? Path.GetFileNameWithoutExtension(file),
                        AssemblyPath = (string)addIn.Element("Assembly"),
                        FullClassName = (string)addIn.Element("FullClassName"),
                    };
                    // Revit also registers Command entries as external tools, while this host
                    // skips every entry whose Type is not Application.
                    if (type != "Application")
                    {
                        Console.WriteLine("Manifest {0}: {1} entry {2} ({3}) is not started by the host", file, type, entry.Name, entry.FullClassName);
                        continue;
                    }
                    // A relative assembly path is relative to the manifest's folder.
                    if (!string.IsNullOrEmpty(entry.AssemblyPath) && !Path.IsPathRooted(entry.AssemblyPath))
                    {
                        entry.AssemblyPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(file)), entry.AssemblyPath);
                    }
                    entries.Add(entry);
                }
            }
            return entries;
        }

        #endregion

        #region start

        private static IExternalApplication Start(AddInEntry entry, UIControlledApplication controlled)
        {
            Console.WriteLine("== Add-in {0} ({1})", entry.Name, entry.Manifest);
            Console.WriteLine("   assembly {0}", entry.AssemblyPath);
            Console.WriteLine("   class    {0}", entry.FullClassName);
            IExternalApplication externalApplication;
            try
            {
                var assembly = Assembly.LoadFrom(entry.AssemblyPath);
                var type = assembly.GetType(entry.FullClassName, true);
                externalApplication = (IExternalApplication)Activator.CreateInstance(type);
            }
            catch (Exception ex)
            {
                Console.WriteLine("   can't be created: {0}", Describe(ex));
                return null;
            }
            try
            {
                var result = externalApplication.OnStartup(controlled);
                Console.WriteLine("   OnStartup: {0}", result);
                return result == Result.Succeeded ? externalApplication : null;
            }
            catch (Exception ex)
            {
                Console.WriteLine("   OnStartup failed: {0}", Describe(ex));
                return null;
            }
        }

        private static void PrintRegistered()
        {
            Console.WriteLine("== Ribbon");
            foreach (var tab in UIHost.Tabs) Console.WriteLine("Tab {0}", tab);
            foreach (var panel in UIHost.Panels)
            {
                Console.WriteLine("Panel {0} \"{1}\" on tab {2}{3}", panel.Name, panel.Title, panel.Tab ?? "Add-Ins", panel.Visible ? "" : " (hidden)");
                foreach (var item in panel.GetItems())
                {
                    PrintItem(item, "  ");
                    var pulldown = item as PulldownButton;
                    if (pulldown != null)
                    {
                        foreach (var sub in pulldown.GetItems()) PrintItem(sub, "    ");
                    }
                }
            }
            Console.WriteLine("== Dockable panes");
            foreach (var pane in UIHost.Panes)
            {
                Console.WriteLine("{0} \"{1}\" {2}{3}", pane.Id.Guid, pane.Title, pane.Data.InitialState.DockPosition, pane.IsShown() ? "" : " (hidden)");
            }
            Console.WriteLine("== Updaters");
            foreach (var updater in UpdaterRegistry.GetRegisteredUpdaterInfos())
            {
                Console.WriteLine("{0} ({1})", updater.UpdaterName, updater.AdditionalInformation);
            }
            Console.WriteLine("== External events");
            foreach (var externalEvent in UIHost.ExternalEvents) Console.WriteLine(externalEvent.HandlerName);
            foreach (var binding in UIHost.CommandBindings) Console.WriteLine("Command binding {0}", binding.RevitCommandId.Name);
        }

        private static void PrintItem(RibbonItem item, string indent)
        {
            var push = item as PushButton;
            if (push != null)
            {
                Console.WriteLine("{0}{1} \"{2}\" -> {3}{4}", indent, item.Name, item.ItemText, push.ClassName,
                    string.IsNullOrEmpty(push.AvailabilityClassName) ? "" : " [available: " + push.AvailabilityClassName.Split('.').Last() + "]");
            }
            else
            {
                Console.WriteLine("{0}{1} \"{2}\" ({3})", indent, item.Name, item.ItemText, item.ItemType);
            }
        }

        #endregion

        #region model and command

        private static void Open(UIApplication uiApplication, string modelPath)
        {
            Console.WriteLine("== Model {0}", modelPath);
            try
            {
                var document = uiApplication.OpenAndActivateDocument(Path.GetFullPath(modelPath)).Document;
                var elements = new FilteredElementCollector(document).WhereElementIsNotElementType().ToElements();
                Console.WriteLine("Opened \"{0}\": {1} elements ({2})", document.Title, elements.Count,
                    string.Join(", ", elements.Where(e => e.Category != null).GroupBy(e => e.Category.Name).Select(g => g.Key + " " + g.Count())));
            }
            catch (Exception ex)
            {
                Console.WriteLine("The model can't be opened: {0}", Describe(ex));
            }
        }

        /// <summary>
        /// Runs the command as the host runs a button's command: a new instance of its class, over the
        /// active document.
        /// </summary>
        private static void RunCommand(UIApplication uiApplication, string commandName)
        {
            Console.WriteLine("== Command {0}", commandName);
            var button = UIHost.Panels.SelectMany(p => p.GetItems()).SelectMany(i => i is PulldownButton pd ? pd.GetItems().Cast<RibbonItem>() : new[] { i })
                .OfType<PushButton>().FirstOrDefault(b => b.ClassName == commandName || b.Name == commandName);
            Type type = null;
            try
            {
                if (button != null && File.Exists(button.AssemblyName))
                {
                    type = Assembly.LoadFrom(button.AssemblyName).GetType(button.ClassName, false);
                }
                if (type == null)
                {
                    type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(button != null ? button.ClassName : commandName, false)).FirstOrDefault(t => t != null);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("The command's class can't be read: {0}", Describe(ex));
                return;
            }
            if (type == null)
            {
                Console.WriteLine("No command class {0} in the loaded add-ins.", commandName);
                return;
            }
            // No availability class is asked first: the command runs whatever the button's
            // AvailabilityClassName would answer, while Revit consults
            // IExternalCommandAvailability before the command can run.
            try
            {
                var command = (IExternalCommand)Activator.CreateInstance(type);
                string message = "";
                var result = command.Execute(new ExternalCommandData(uiApplication), ref message, new ElementSet());
                Console.WriteLine("Result: {0}{1}", result, string.IsNullOrEmpty(message) ? "" : " (" + message + ")");
            }
            catch (Exception ex)
            {
                Console.WriteLine("The command failed: {0}", Describe(ex));
            }
            foreach (var dialog in UIHost.DialogsShown) Console.WriteLine("Dialog: {0}", dialog);
        }

        /// <summary>
        /// The innermost exception names where the command stopped (a missing WPF assembly under Mono
        /// names it).
        /// </summary>
        private static string Describe(Exception ex)
        {
            var inner = ex;
            while (inner.InnerException != null) inner = inner.InnerException;
            return inner == ex ? ex.GetType().Name + ": " + ex.Message : ex.GetType().Name + " <- " + inner.GetType().Name + ": " + inner.Message;
        }

        #endregion
    }
}
