/*
 * Opens a three-wall model with two wall types from a temp file and drives the family rename view
 * model against it, reading the wall type names back from the document. Each test gets its own
 * file and document, and Dispose deletes the file.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.ViewModels;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.ModelCheck.Tests
{
    /// <summary>
    /// The family rename window's view model on a model of two wall types, one placed twice.
    /// </summary>
    public class FamilyRenameTests : IDisposable
    {
        private const string Model = @"<model title='Rename' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wallType id='WU' name='墙 300' width='300'/>
  <wall id='W1' type='WT' level='L1' height='3000' start='0,0' end='6000,0'/>
  <wall id='W2' type='WT' level='L1' height='3000' start='0,4000' end='6000,4000'/>
  <wall id='W3' type='WU' level='L1' height='3000' start='0,8000' end='6000,8000'/>
</model>";

        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        private readonly Document document;

        public FamilyRenameTests()
        {
            File.WriteAllText(path, Model);
            document = new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(path);
        }

        public void Dispose() => File.Delete(path);

        /// <summary>
        /// Sorted so the assertions do not depend on the collector's order.
        /// </summary>
        private string[] WallTypeNames() =>
            new FilteredElementCollector(document).OfClass(typeof(WallType)).Select(t => t.Name).OrderBy(n => n).ToArray();

        [Fact]
        public void ReplacingATextRenamesThePlacedTypesOfTheTickedFamilies()
        {
            var viewModel = new FamilyRenameViewModel(document) { Operation = Operation.Replace, OldText = "墙", NewText = "Q" };

            // There are two items, one per wall type, even though WT is placed twice.
            Assert.Equal(2, viewModel.FamilyItems.Count);
            // Rename returns how many types it renamed; replacing 墙 with Q in both names gives
            // two.
            Assert.Equal(2, viewModel.Rename());
            Assert.Equal(new[] { "Q 200", "Q 300" }, WallTypeNames());
        }

        [Fact]
        public void ANameAnotherTypeAlreadyHasIsRefusedAndADuplicateTakesTheElements()
        {
            // Renaming to 墙 300 would give 墙 200 the name the other type already has.
            var viewModel = new FamilyRenameViewModel(document) { Operation = Operation.Rename, NewText = "墙 300" };

            viewModel.Preview();
            // Preview marks the clashing item as not modifiable.
            Assert.True(viewModel.FamilyItems.Single(i => i.SymbolName == "墙 200").ModifyDisable);

            viewModel.Operation = Operation.Add;
            viewModel.NewText = "-新";
            // NeedDuplicate keeps the originals and makes suffixed copies, so four types result
            // and all three walls move to the copies.
            viewModel.RenameMode = RenameMode.NeedDuplicate;
            Assert.Equal(2, viewModel.Rename());
            Assert.Equal(new[] { "墙 200", "墙 200-新", "墙 300", "墙 300-新" }, WallTypeNames());
            var walls = new FilteredElementCollector(document).OfClass(typeof(Wall)).Cast<Wall>().ToList();
            Assert.All(walls, w => Assert.EndsWith("-新", document.GetElement(w.GetTypeId()).Name));
        }
    }
}
