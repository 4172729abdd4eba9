/*
 * Drives the family rename view model over one wall type placed on two walls, applying the four
 * text operations in turn and then a duplicating rename. Each step sets Operation, OldText and
 * NewText, calls Rename and reads the type's name back, so every step works on the name the step
 * before it left.
 */
using System.Linq;
using BriraLin.RAC.Tests;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.ViewModels;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Modeling.Tests
{
    /// <summary>
    /// The family rename window's view model in the add-in, on the active document: a wall type placed twice.
    /// </summary>
    public class FamilyRenameTests
    {
        [Fact]
        public void EachOperationTheWindowOffersRenamesThePlacedType()
        {
            using (var addIn = new TheAddIn())
            {
                addIn.Open(@"<model title='Rename' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wall id='W1' type='WT' level='L1' height='3000' start='0,0' end='6000,0'/>
  <wall id='W2' type='WT' level='L1' height='3000' start='0,4000' end='6000,4000'/>
</model>");
                var viewModel = addIn.Get<FamilyRenameViewModel>();
                // The model has one wall type, so the window lists one row; Single throws if it
                // lists none or more than one.
                var row = viewModel.FamilyItems.Single();

                foreach (var step in new[]
                {
                    new { Operation = Operation.Rename, Old = "", New = "内墙 200", Name = "内墙 200" },
                    new { Operation = Operation.Replace, Old = "200", New = "240", Name = "内墙 240" },
                    new { Operation = Operation.Add, Old = "", New = "mm", Name = "内墙 240mm" },
                    new { Operation = Operation.Delete, Old = "内", New = "", Name = "墙 240mm" }
                })
                {
                    viewModel.Operation = step.Operation;
                    viewModel.OldText = step.Old;
                    viewModel.NewText = step.New;
                    // Rename returns 1 for the one type: for example, Replace turns 内墙 200 into 内墙
                    // 240, and Delete of 内 turns 内墙 240mm into 墙 240mm.
                    Assert.Equal(1, viewModel.Rename());
                    Assert.Equal(step.Name, row.ElementType.Name);
                }
                // A duplicate takes both walls; the type renamed last keeps its name.
                viewModel.RenameMode = RenameMode.NeedDuplicate;
                viewModel.Operation = Operation.Rename;
                viewModel.NewText = "外墙";
                Assert.Equal(1, viewModel.Rename());
                // Each wall's type is read through its own document and type id, so the check sees
                // the type the wall has now rather than the row's ElementType.
                Assert.All(row.Elements, w => Assert.Equal("外墙", w.Document.GetElement(w.GetTypeId()).Name));
            }
        }
    }
}
