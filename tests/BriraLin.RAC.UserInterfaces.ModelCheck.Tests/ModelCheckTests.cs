using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Modeling.Core.ModelCheck.Core;
using BriraLin.RAC.Tests;
using BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.ViewModels;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.ModelCheck.Tests
{
    /// <summary>
    /// The model check on one storey of walls, in the add-in as its start joins it: the check rows come from the
    /// shipped config's check items, the components from the ticked storey and wall type of the project model, the
    /// findings from the rule the item's code names (as the window runs them).
    /// </summary>
    public class ModelCheckTests : IDisposable
    {
        private const string Model = @"<model title='Check' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0' mark='W1'/>
  <wall id='W2' type='WT' level='L1' topLevel='L2' start='3000,0' end='9000,0' mark='W2'/>
  <wall id='W3' type='WT' level='L1' topLevel='L2' start='0,0' end='0,4000' mark='W3'/>
  <wall id='W4' type='WT' level='L1' baseOffset='500' topLevel='L2' start='0,8000' end='6000,8000' mark='W4'/>
  <wall id='W5' type='WT' level='L1' height='3600' start='0,12000' end='6000,12000' mark='W5'/>
</model>";

        private readonly TheAddIn addIn = new TheAddIn();
        private readonly IList<ModelInstance> walls;
        private readonly Layer storey;

        public ModelCheckTests()
        {
            addIn.Open(Model);
            walls = addIn.Map(Tuple.Create("墙", ComponentType.Qiang));
            storey = addIn.Model.ProjLayerMgr.Layers.Single(l => l.Name == "1F");
            HandleLayerTypeCollection.StoreRelationShip(addIn.Model.ModelComponentManager);
        }

        public void Dispose() => addIn.Dispose();

        /// <summary>
        /// The row the window makes of the config's check item of the code, ticked, and its findings on the walls of
        /// the ticked storey and their types.
        /// </summary>
        private IList<IrregularInformation> Check(string code)
        {
            var row = new CheckItemDataCreator().CreateCheckItems().Single(r => r.Code == code);
            Assert.True(row.IsShow);
            row.IsChecked = true;
            var defines = walls.Select(w => w.ComponentDefine).Distinct().ToList<ComponentDefine>();
            var instances = HandleLayerTypeCollection.GetModelInstance(new List<Layer> { storey }, defines);
            Assert.Equal(walls.Count, instances.Count);
            return HandleLayerTypeCollection.Check(addIn.Get<IModelCheckerFactory>(), row.Name, row, instances, (index, count, instance) => { });
        }

        private ModelInstance Wall(string mark) => walls[int.Parse(mark.Substring(1)) - 1];

        [Fact]
        public void TwoOverlappingWallsAreReportedOnceAndWallsMeetingAtACornerAreNot()
        {
            var found = Check(NameRuleValue.Overlap);

            var overlap = Assert.Single(found);
            Assert.Equal(new[] { Wall("W1"), Wall("W2") }, new[] { overlap.ModelInstance, overlap.OtherComponents.Single() }.OrderBy(w => walls.IndexOf(w)));
            Assert.Contains("重叠3000mm", overlap.Message);
        }

        [Fact]
        public void AWallOffItsStoreysLevelAndAWallAboveTheNextStoreyAreReported()
        {
            var found = Check(NameRuleValue.WallHeight);

            Assert.Equal(new[] { Wall("W4"), Wall("W5") }, found.Select(f => f.ModelInstance).OrderBy(w => walls.IndexOf(w)));
            Assert.Contains("500mm", found.First(f => f.ModelInstance == Wall("W4")).Message);
            Assert.Contains("600mm", found.First(f => f.ModelInstance == Wall("W5")).Message);
        }

        [Fact]
        public void ACodeWithNoRuleFindsNothing()
        {
            Assert.Empty(HandleLayerTypeCollection.Check(addIn.Get<IModelCheckerFactory>(), "XX", new CheckItemDataViewModel(), walls, (index, count, instance) => { }));
        }
    }
}
