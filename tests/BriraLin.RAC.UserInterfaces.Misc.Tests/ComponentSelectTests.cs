/*
 * Drives the component select view model on a model with one wall on 1F and one on 2F. Only the
 * first mapped wall is handed in, so InitData must build a single storey holding one 墙 group with
 * one wall. Ticking that group and confirming must set the model manager's calc type to
 * ComponentSelect.
 */
using System;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Tests;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentSelect.ViewModels;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Misc.Tests
{
    /// <summary>
    /// The component select dialog's view model in the add-in as its start joins it: the picked components stand in a
    /// tree of storey, component group and component; ticking a group and confirming puts the pick by component
    /// in force.
    /// </summary>
    public class ComponentSelectTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test opens its model in a fresh
        /// add-in, which Dispose closes.
        /// </summary>
        private readonly TheAddIn addIn = new TheAddIn();

        public void Dispose() => addIn.Dispose();

        [Fact]
        public void ThePickedComponentsStandByStoreyAndGroupAndConfirmingATickedGroupPutsThePickByComponentInForce()
        {
            addIn.Open(@"<model title='Pick' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/>
  <wall id='W2' type='WT' level='L2' height='3000' start='0,0' end='6000,0'/>
</model>");
            var walls = addIn.Map(Tuple.Create("墙", ComponentType.Qiang));
            var viewModel = addIn.Get<ComponentSelectViewModel>();
            // The single storey is expected to be 1F, so the first mapped wall must be W1.
            viewModel.ComponentInstances = walls.Take(1).ToList();

            viewModel.InitData(null);

            var storey = Assert.Single(viewModel.ComponentTreeData);
            Assert.Equal("1F", storey.Name);
            var group = (ComponentTree)Assert.Single(storey.Children);
            Assert.Equal("墙", group.Name);
            var wall = (ComponentTree)Assert.Single(group.Children);
            Assert.Equal(walls[0].Name, wall.Name);
            Assert.True(wall.CompareTo(walls[0]));
            // walls[1] is the 2F wall that was not handed in, so the node must not match it.
            Assert.False(wall.CompareTo(walls[1]));

            // The group is ticked before CheckedCommand runs, and the command gets that group
            // node.
            group.IsChecked = true;
            viewModel.CheckedCommand.Execute(group);
            viewModel.ConfirmCommand.Execute(null);

            Assert.True(viewModel.DialogResult);
            Assert.Equal(CalcType.ComponentSelect, addIn.Get<IRevitModelManager>().SelectInstanceParams.CalcType);
        }
    }
}
