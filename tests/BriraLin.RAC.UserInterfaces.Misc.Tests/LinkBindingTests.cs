/*
 * Creates a host document with two linked models in a temp folder, composes the MEF container
 * including the binding view model, and takes the active project model. The test marks one link as
 * bound, gets the view model from the container, checks its rows, changes the ticks and confirms.
 * Dispose clears the static container, closes the document and deletes the folder with all three
 * files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Impl.CalculateEngine;
using BriraLin.RAC.UserInterfaces.UI.LinkDocument.ViewModels;
using Xunit;

// The screens read the add-in's container (MefContainer.Container, one for the process): the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BriraLin.RAC.UserInterfaces.Misc.Tests
{
    /// <summary>
    /// The link binding window (链接模型绑定) over a project whose document links two models: its rows are the links,
    /// ticked when bound; confirming binds the ticked ones, as the link commands then read them.
    /// </summary>
    public class LinkBindingTests : IDisposable
    {
        /// <summary>
        /// The template for every model file; {0} becomes the title, either Host or the link name.
        /// </summary>
        private const string Linked = "<model title='{0}' units='mm'><level id='L1' name='1F' elevation='0'/></model>";

        private readonly string folder = Path.Combine(Path.GetTempPath(), "links-" + Guid.NewGuid().ToString("N"));
        private readonly Document document;
        private readonly IRevitModel model;
        private readonly IList<RevitLinkInstance> links = new List<RevitLinkInstance>();

        public LinkBindingTests()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "host.xml"), string.Format(Linked, "Host"));
            document = new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(Path.Combine(folder, "host.xml"));
            // Link types and instances are created inside one transaction and committed together.
            using (var transaction = new Transaction(document, "links"))
            {
                transaction.Start();
                foreach (var name in new[] { "结构", "机电" })
                {
                    var file = Path.Combine(folder, name + ".xml");
                    File.WriteAllText(file, string.Format(Linked, name));
                    // Each link file is written before its link type is created from that path and
                    // placed as an instance; links keeps them in creation order, 结构 and then 机电.
                    var type = RevitLinkType.Create(document, ModelPathUtils.ConvertUserVisiblePathToModelPath(file), new RevitLinkOptions(true));
                    links.Add(RevitLinkInstance.Create(document, type.ElementId));
                }
                transaction.Commit();
            }

            var wrappers = typeof(BriraLin.RvtWrapper.DB.Document).Assembly;
            MefContainer.Container = new CompositionContainer(new AggregateCatalog(
                new AssemblyCatalog(typeof(CalculationManager).Assembly),
                new TypeCatalog(wrappers.GetType("BriraLin.RvtWrapper.Creation.CreationApplication"),
                    typeof(BriraLin.RvtWrapper.Utilities.GeometryCreationUtilities), typeof(BriraLin.RvtWrapper.Utilities.FeetUtils),
                    typeof(BindingManagementViewModel))));
            var models = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            models.CheckRevitModelOrCreate(new BriraLin.RvtWrapper.DB.Document(document));
            model = models.ActiveRevitModel;
        }

        public void Dispose()
        {
            MefContainer.Container = null;
            document.Close(false);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TheRowsAreTheLinksTickedWhenBoundAndConfirmingBindsTheTickedOnes()
        {
            // Marks the first link as already bound, so its row starts ticked.
            model.AddLinkInstanceIds = new List<string> { links[0].UniqueId };

            var viewModel = MefContainer.Container.GetExportedValue<BindingManagementViewModel>();
            var rows = viewModel.RevitLinkDocumentViewModel;
            // Rows follow link order; Name is the file name and Path the name without the
            // extension.
            Assert.Equal(new[] { "结构.xml", "机电.xml" }, rows.Select(r => r.Name));
            Assert.Equal(new[] { "结构", "机电" }, rows.Select(r => r.Path));
            Assert.Equal(new[] { true, false }, rows.Select(r => r.IsNeedCalculate));

            // Unticks the bound link and ticks the other, so confirming should bind only the
            // second.
            rows[0].Clear();
            rows[1].Select();
            viewModel.ConfirmBindingCommand.Execute();

            // Confirming writes the ticked links' unique ids into the static result that the link
            // commands read.
            Assert.Equal(new[] { links[1].UniqueId }, ActiveDocExtension.ObjectResult.LstLinkProviderBindingOptions);
            Assert.Equal(true, viewModel.DialogResult);
        }
    }
}
