/*
 * Starts the add-in in-process through AddInStartup.OnStartup on a UIControlledApplication built
 * over a new Application. It then checks what start-up left behind: the ribbon buttons, the MEF
 * container and the registered updaters. The constructor resets UIHost and starts the add-in for
 * every test, and Dispose shuts it down and resets again, so no ribbon or container state crosses
 * tests. The three Known dictionaries list the allowed exceptions: contracts with no export, parts
 * refused for their own reasons, and contracts exported twice. Any composition failure they don't
 * cover fails the container test.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces;
using BriraLin.RAC.UserInterfaces.Addins.Addins;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands;
using BriraLin.RAC.UserInterfaces.Helpers.UIHelper.RvtHelpers;
using Xunit;
using Xunit.Abstractions;

namespace BriraLin.RAC.Startup.Tests
{
    /// <summary>
    /// The add-in started as the host starts it: OnStartup with the stand-in's UIControlledApplication,
    /// from the test's output folder (which holds what the add-in's folder holds).
    /// </summary>
    public class StartupTests : IDisposable
    {
        /// <summary>
        /// Contracts that nothing in the build exports yet, and why; a part importing one of them
        /// does not compose until it comes.
        /// </summary>
        private static readonly IDictionary<string, string> KnownMissing = new Dictionary<string, string>
        {
            { "BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.WindowViewModel.TimeManagerWindowViewModel", "exported by a part whose members name WPF types: Mono can't read it (the window importing it is WPF too)" },
            { "BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.DeTemplateControlViewModel", "exported by a part whose members name WPF types: Mono can't read it" },
            { "BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.DeMethodItemControlViewModel", "exported by a part whose members name WPF types: Mono can't read it" },
            { "BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.QdTemplateControlViewModel", "exported by a part whose members name WPF types: Mono can't read it" },
            { "BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.QdMethodItemControlViewModel", "exported by a part whose members name WPF types: Mono can't read it" },
            { "BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.QdFeatureControlViewModel", "exported by a part whose members name WPF types: Mono can't read it" },
            { "BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.QdItemsViewModel", "exported by a part whose members name WPF types: Mono can't read it" },
            { "BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.DeItemsViewModel", "exported by a part whose members name WPF types: Mono can't read it" },
            { "BriraLin.RAC.UserInterfaces.UI.CommonControl.DataService.IExpressionDataService", "exported by a part whose members name WPF types: Mono can't read it" },
            { "BriraLin.RAC.Core.Core.IO.ICalDataService", "026's CalDataService reads another version's rule database (left out there); the method screens' data services import it for the save to the rule database" },
            { "BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JiaoShouJiaCreators.JiaoShouJiaCreatorView", "a WPF window: Mono can't read it (CreateJsjComponents, which imports it, is read or not by the order Mono meets the two)" },
            { "BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels.OutputViewModel", "exported by a part whose members name WPF types: Mono can't read it (the rule window importing it is WPF too)" },
        };

        /// <summary>
        /// Parts that don't compose for a reason of their own.
        /// </summary>
        private static readonly IDictionary<string, string> KnownRefused = new Dictionary<string, string>
        {
            { "BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModels.ChoiceSetEditWindowViewModel", "its one constructor takes a ChoiceSetEditEnum and is no importing constructor (UI/ChoiceSet)" },
            { "BriraLin.RAC.UserInterfaces.UI.Report.ViewModel.ReportPrintingViewModel", "WPF: the report tree's nodes carry an ImageSource (UI/Report)" },
            { "BriraLin.RAC.UserInterfaces.UI.TableCalculate.ViewModels.TableCalculateViewModel", "WPF: its parameter control holds the parameter window (UI/TableCalculate)" },
            { "BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModels.AddAnnotationWindowViewModel", "its one constructor takes the choice set annotated and is no importing constructor (UI/ChoiceSet)" },
            { "BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiDuplicate.ViewModels.CopyBuildingAreasViewModel", "made for an open project: its constructor reads the active model's storeys and building areas (ModelingUI/JianZhuMianjiDuplicate)" },
            { "BriraLin.RAC.Core.Core.MeasureManager.IMeasureItemManager", "made only when the measure right is granted: the rights check stays in force and refuses here" },
            { "BriraLin.RAC.Core.Core.IO.ISoftwareConfigService", "imports IMeasureItemManager, refused by its rights check" },
            { "BriraLin.RAC.Core.Core.IO.ISoftwareDataService", "imports ISoftwareConfigService, refused by the measure rights check" },
            { "BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculatorMode.ViewModels.CalculateModeViewModel", "imports ISoftwareDataService, refused by the measure rights check" },
            { "BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels.MeasureOutputViewModel", "imports IMeasureItemManager, refused by its rights check" },
        };

        /// <summary>
        /// Contracts exported twice alike, and why they stay.
        /// </summary>
        private static readonly IDictionary<string, string> KnownDoubled = new Dictionary<string, string>
        {
            { "BriraLin.RAC.Geometry.Core.LiangGeometries.ILiangGeometry", "008's LiangGeometry and QuanLiangGeometry carry the same export and metadata; nothing asks for the contract" },
            { "BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators.BaseCreatorViewModels.FaceCompomentCreatorViewModel", "the face creators (floor, roof, pit …) are exported under their base type by design; nothing asks for one alone" },
            { "BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators.BaseCreatorViewModels.CurveCompomentCreatorViewModel", "the curve creators (skirting …) are exported under their base type by design; nothing asks for one alone" },
        };

        private readonly ITestOutputHelper output;
        private readonly UIControlledApplication application;
        /// <summary>
        /// One AddInStartup per test instance: Dispose shuts down this same object.
        /// </summary>
        private readonly AddInStartup startup = new AddInStartup();

        public StartupTests(ITestOutputHelper output)
        {
            this.output = output;
            // Reset first, so panels and state left in UIHost by another test don't show up in
            // this one.
            UIHost.Reset();
            application = new UIControlledApplication(new Application());
            // If start-up fails, every test in the class fails here in its constructor.
            Assert.Equal(Result.Succeeded, startup.OnStartup(application));
        }

        public void Dispose()
        {
            startup.OnShutdown(application);
            UIHost.Reset();
        }

        private static IEnumerable<Autodesk.Revit.UI.PushButton> Buttons()
        {
            // Push buttons are gathered from every panel and one level into pulldowns. A
            // pulldown's items are flattened, and any item that isn't a PushButton is dropped.
            return UIHost.Panels.SelectMany(p => p.GetItems())
                .SelectMany(i => i is PulldownButton ? ((PulldownButton)i).GetItems().Cast<RibbonItem>() : new[] { i })
                .OfType<Autodesk.Revit.UI.PushButton>();
        }

        /// <summary>
        /// Classes of the add-in's source by full name (those left out of the build included).
        /// </summary>
        private static ISet<string> DeclaredClasses()
        {
            // Climbs five folders up from the test output folder to reach the source tree, so the
            // result depends on the build output staying at that depth.
            var src = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "018_BriraLinRACUserInterfaces", "src");
            var names = new HashSet<string>();
            foreach (var file in Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories))
            {
                // ns holds the last namespace line seen in the file, and classes above any
                // namespace line are skipped.
                string ns = null;
                foreach (var line in File.ReadLines(file))
                {
                    var m = Regex.Match(line, @"^\s*namespace\s+([\w.]+)");
                    if (m.Success) ns = m.Groups[1].Value;
                    // The match is textual: any line with the word class followed by a name
                    // counts, comment lines included, and nested classes get the namespace without
                    // their outer class name.
                    m = Regex.Match(line, @"\bclass\s+(\w+)");
                    if (m.Success && ns != null) names.Add(ns + "." + m.Groups[1].Value);
                }
            }
            return names;
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                // When some types fail to load, GetTypes throws. The exception still carries the
                // types that did load, with null in place of the others, and the nulls are
                // dropped.
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
        }

        /// <summary>
        /// A type that can't be read here (it names WPF types) is no command: commands derive from
        /// BaseCommand or implement IExternalCommand alone.
        /// </summary>
        private static bool IsCommand(Type type)
        {
            try
            {
                // Evaluating the check can throw TypeLoadException when the type's base or
                // interfaces can't be resolved. Such a type counts as no command.
                return typeof(IExternalCommand).IsAssignableFrom(type) && type.IsClass && !type.IsAbstract;
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        private static bool Readable(Type type)
        {
            try
            {
                // The expression is true whenever it can be evaluated, so the result turns only on
                // whether touching the type throws TypeLoadException.
                return type.IsAbstract || typeof(IExternalCommand).IsAssignableFrom(type) || !type.IsAbstract;
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks the ribbon both ways: every built command class has exactly one button, and every
        /// button names a class of the add-in.
        /// </summary>
        [Fact]
        public void TheRibbonHasEveryCommandClassOfTheAddInOnceOnTheAddInsPanel()
        {
            var addIn = typeof(AddInStartup).Assembly;
            var buttons = Buttons().ToList();
            var classNames = buttons.Select(b => b.ClassName).ToList();

            // Each command gets exactly one button: a class name on two buttons fails here.
            Assert.Equal(classNames.Count, classNames.Distinct().Count());
            var panel = application.ActiveAddInId.LoadedPanels().FindPanel(AddinPanelProvider.GetPanelName(typeof(AddinPanel)));
            Assert.NotNull(panel);
            // Each button's custom property under CommandTypeAttribName must repeat its ClassName.
            Assert.All(buttons, b => Assert.Equal(b.ClassName, b.GetCustomPropertyValue(AddinPanelProvider.CommandTypeAttribName)));

            // Every command class built has its button, but those only the ribbon audit's table names
            // (another product's ribbon, audited by name: no button here).
            var auditedOnly = CommandCommon.TypeToCommandNameDict.Keys.Select(t => t.FullName).Except(classNames);
            // Classes named in the audit table that have no button here are excluded. Any other
            // built command class without a button fails the next assertion.
            var commands = LoadableTypes(addIn).Where(IsCommand).Select(t => t.FullName).Except(auditedOnly);
            Assert.Empty(commands.Except(classNames));

            // Every button runs a command class of the add-in: built, or in the source and left out of the build.
            var declared = DeclaredClasses();
            var waiting = new List<string>();
            foreach (var button in buttons)
            {
                // Every button must point at the add-in's own assembly file.
                Assert.Equal(addIn.Location, button.AssemblyName);
                // Both the command class and, where one is set, the availability class are
                // checked. Empty names are skipped.
                foreach (var name in new[] { button.ClassName, button.AvailabilityClassName }.Where(n => !string.IsNullOrEmpty(n)))
                {
                    var type = addIn.GetType(name, false);
                    // A built type that can't be read is only listed in the output, not checked
                    // further.
                    if (type != null && !Readable(type))
                    {
                        waiting.Add(name + " (built; it names WPF types, which Mono can't read)");
                        continue;
                    }
                    // A class that isn't in the built assembly must at least be declared in the
                    // source, or the assertion fails.
                    if (type == null)
                    {
                        Assert.Contains(name, declared);
                        waiting.Add(name);
                        continue;
                    }
                    Assert.False(type.IsAbstract, name);
                    // A type that is found must be concrete and must be either a command or an
                    // availability check.
                    Assert.True(typeof(IExternalCommand).IsAssignableFrom(type) || typeof(IExternalCommandAvailability).IsAssignableFrom(type), name);
                }
            }
            // Prints only the last segment of each name, with duplicates removed.
            output.WriteLine("{0} buttons; not built yet or unreadable here: {1}", buttons.Count, string.Join(", ", waiting.Distinct().Select(n => n.Split('.').Last())));
        }

        /// <summary>
        /// The 4D schedule's button (进度管理) finds its command, which is made as Revit makes it (its constructor's call
        /// to the protector's start-up passes). Its run opens the schedule window over its view model: WPF, not run here.
        /// </summary>
        [Fact]
        public void TheScheduleButtonFindsItsCommand()
        {
            // Single fails the test when no button, or more than one, has this text.
            var button = Buttons().Single(b => b.ItemText == "进度管理");
            var type = typeof(AddInStartup).Assembly.GetType(button.ClassName, false);

            Assert.NotNull(type);
            // Activator calls the public parameterless constructor, so a constructor that throws
            // fails the test here.
            Assert.IsAssignableFrom<IExternalCommand>(Activator.CreateInstance(type));
        }

        /// <summary>
        /// Checks the catalog the add-in's container was built on in three passes: no contract
        /// doubled where one is asked for, no unmet single import, and every export composes. Each
        /// pass has its listed exceptions.
        /// </summary>
        [Fact]
        public void TheContainerComposesEveryExportOnce()
        {
            var catalog = MefContainer.Container.Catalog;
            var parts = catalog.Parts.ToList();
            var exports = parts.SelectMany(p => p.ExportDefinitions.Select(e => new { Part = p, Export = e })).ToList();
            var imports = parts.SelectMany(p => p.ImportDefinitions).ToList();
            // exported holds contract names only, so one export of a contract is enough for it to
            // count as exported.
            var exported = new HashSet<string>(exports.Select(x => x.Export.ContractName));

            // No contract is exported twice where one is asked for (none imports it as many, and no
            // metadata tells the exports apart).
            var importedAsMany = new HashSet<string>(imports.Where(i => i.Cardinality == ImportCardinality.ZeroOrMore).Select(i => i.ContractName));
            // Exports are grouped by contract name plus type-identity metadata. A group counts as
            // doubled when it has more than one export, nothing imports the contract as
            // ZeroOrMore, and two of its exports share the same remaining metadata. For example,
            // two exports of one contract and type with no other metadata give one distinct string
            // for two exports, so they are doubled unless KnownDoubled lists them.
            var doubled = exports
                .GroupBy(x => x.Export.ContractName + "|" + (x.Export.Metadata.TryGetValue(CompositionConstants.ExportTypeIdentityMetadataName, out var t) ? t : null))
                .Where(g => g.Count() > 1 && !importedAsMany.Contains(g.First().Export.ContractName))
                .Where(g => g.Select(x => string.Join(";", x.Export.Metadata.Where(m => m.Key != CompositionConstants.ExportTypeIdentityMetadataName).OrderBy(m => m.Key).Select(m => m.Key + "=" + m.Value))).Distinct().Count() < g.Count())
                .Where(g => !KnownDoubled.ContainsKey(g.First().Export.ContractName))
                .Select(g => g.Key + ": " + string.Join(", ", g.Select(x => x.Part.ToString())));
            Assert.True(!doubled.Any(), string.Join("\n", doubled));

            // No contract is imported that nothing exports, but those known to come later.
            var missing = imports.Where(i => i.Cardinality == ImportCardinality.ExactlyOne && !exported.Contains(i.ContractName)).Select(i => i.ContractName).Distinct()
                .Where(c => !MefContainer.Container.GetExports(new ContractBasedImportDefinition(c, null, null, ImportCardinality.ZeroOrMore, false, false, CreationPolicy.Any)).Any()).ToList();
            // missing holds ExactlyOne imports whose contract no catalog part exports and that the
            // add-in's container can't supply either. Any of them not listed in KnownMissing fails
            // the test.
            var unknown = missing.Except(KnownMissing.Keys).ToArray();
            Assert.True(unknown.Length == 0, string.Join("\n", unknown));

            // Every export composes, but where a known missing contract, a known refusal or WPF (which
            // doesn't run here) stops it.
            var container = new CompositionContainer(catalog, CompositionOptions.DisableSilentRejection);
            // The new container above is built with DisableSilentRejection, so a part whose
            // imports can't be met throws when asked for, and the cause can be reported. This
            // batch seeds it with the values the add-in's container holds for contracts that no
            // catalog part exports.
            var started = new CompositionBatch();
            foreach (var contract in imports.Select(i => i.ContractName).Distinct().Where(c => !exported.Contains(c)))
            {
                foreach (var export in MefContainer.Container.GetExports(new ContractBasedImportDefinition(contract, null, null, ImportCardinality.ZeroOrMore, false, false, CreationPolicy.Any)))
                {
                    started.AddExport(export);
                }
            }
            // Composing the batch before any part is pulled lets the loop below meet those imports
            // as they were met at start-up.
            container.Compose(started);
            var unexplained = new List<string>();
            // Every exported contract is pulled in name order. Reading Value forces each part to
            // be created and its imports to be satisfied.
            foreach (var contract in exported.OrderBy(c => c))
            {
                try
                {
                    foreach (var export in container.GetExports(new ContractBasedImportDefinition(contract, null, null, ImportCardinality.ZeroOrMore, false, false, CreationPolicy.Any)))
                    {
                        var value = export.Value;
                    }
                }
                catch (Exception ex)
                {
                    // The flattened cause is matched three ways: any KnownMissing contract named
                    // in it, a KnownRefused entry for this very contract, or a WPF assembly name.
                    var why = Why(ex);
                    var known = KnownMissing.Where(k => why.Contains(k.Key)).Select(k => k.Value)
                        .Concat(KnownRefused.Where(k => k.Key == contract).Select(k => k.Value))
                        .Concat(why.Contains("PresentationFramework") || why.Contains("PresentationCore") ? new[] { "WPF" } : new string[0])
                        .Distinct().ToList();
                    output.WriteLine("{0} does not compose: {1}", contract, known.Any() ? string.Join("; ", known) : why);
                    // A failure none of these explains is collected. All such failures are
                    // reported together in the final assertion instead of stopping at the first.
                    if (!known.Any())
                    {
                        unexplained.Add(contract + ": " + why);
                    }
                }
            }
            Assert.True(!unexplained.Any(), string.Join("\n", unexplained));
        }

        /// <summary>
        /// Follows every error of a CompositionException, joining them with " ; ", and follows
        /// inner exceptions down to the innermost one, given as its type name and message.
        /// </summary>
        private static string Why(Exception ex)
        {
            var composition = ex as CompositionException;
            if (composition != null)
            {
                return string.Join(" ; ", composition.Errors.Select(e => e.Exception != null ? Why(e.Exception) : e.Description));
            }
            return ex.InnerException != null ? Why(ex.InnerException) : ex.GetType().Name + ": " + ex.Message;
        }

        [Fact]
        public void ShutdownUnregistersTheShowUpdatersAndDropsTheContainer()
        {
            Assert.Contains("ZhuanMoShowUpdater", UpdaterRegistry.GetRegisteredUpdaterInfos().Select(u => u.UpdaterName));
            // Start-up is expected to register exactly seven updaters, ZhuanMoShowUpdater among
            // them.
            Assert.Equal(7, UpdaterRegistry.GetRegisteredUpdaterInfos().Count);
            Assert.NotNull(MefContainer.Container);

            // Shuts the add-in down inside the test. Dispose then calls OnShutdown a second time
            // on the same startup.
            startup.OnShutdown(application);

            // After shutdown no updater stays registered, and MefContainer.Container is null.
            Assert.Empty(UpdaterRegistry.GetRegisteredUpdaterInfos());
            Assert.Null(MefContainer.Container);
        }
    }
}
