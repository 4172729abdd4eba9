/*
 * Tests GouZaoZhuColumnService.Create, which turns a layout into a constructional column family
 * instance and a GouZaoZhu component. The project has a 200 mm wall along x on 1F, mapped as the
 * parent Qiang. Make runs each Create in its own committed transaction. The tests check the
 * symbol's name and size, the placement point, the volume, the component's define and storey, and
 * the parent-child link to the wall. They also check that a second column of the same size reuses
 * the symbol and define.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.GouZaoZhuCommands;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Creators.Tests
{
    /// <summary>
    /// A constructional column made from a layout on a stand-in model (the column service both
    /// GZZ commands use): a 200 wall along x on 1F, the model's column family in a 300x300 type.
    /// </summary>
    public class GouZaoZhuColumnTests : IDisposable
    {
        /// <summary>
        /// The model's only column symbol is 300x300. The tests expect columns of the size asked
        /// for, not this one.
        /// </summary>
        internal const string Model = @"<model title='GZZ' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <family name='矩形柱' category='OST_StructuralColumns'>
    <symbol id='C' name='300x300'><param name='b' value='300' type='length'/><param name='h' value='300' type='length'/></symbol>
  </family>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/>
</model>";

        private readonly StandInProject project = new StandInProject(Model);
        private readonly Document document;
        private readonly IModelComponentManager components;
        private readonly ModelInstance wall;
        private readonly Guid layerId;

        public GouZaoZhuColumnTests()
        {
            document = project.Document;
            components = project.Model.ModelComponentManager;
            layerId = project.Storey("1F").Id;
            // The wall is mapped as a Qiang so it can be ParentWall and take the columns as
            // children.
            wall = project.Map(project.Element<Wall>(), ComponentType.Qiang, "墙 200");
        }

        public void Dispose() => project.Dispose();

        private ModelInstance Make(GouZaoZhuLayoutInfo info)
        {
            // Create needs an open transaction. Disposing the Transaction after Commit ends it
            // even if Create throws.
            using (var transaction = new Transaction(document, "GZZ"))
            {
                transaction.Start();
                ModelInstance column = new GouZaoZhuColumnService(document, project.Model).Create(info);
                transaction.Commit();
                return column;
            }
        }

        [Fact]
        public void ColumnOfTheRuleSizeStandsAtThePointUnderItsWall()
        {
            // Width and Length are strings in millimetres, Height is in millimetres, and
            // LayoutPoint is in feet, here 3000 mm along the wall.
            var column = Make(new GouZaoZhuLayoutInfo
            {
                ParentWall = wall,
                Width = "240",
                Length = "240",
                Height = 3000,
                LayoutPoint = new BriraLin.RvtWrapper.Core.DB.XYZ(3000 / 304.8, 0, 0),
                BianHao = "GZ1",
                Material = "C20",
            });

            Assert.NotNull(column);
            var instance = document.GetElement(column.RvtId) as FamilyInstance;
            Assert.NotNull(instance);
            // The symbol is named after the requested 240 size, not the model's 300x300 type.
            Assert.Equal("构造柱 240x240", instance.Symbol.Name);
            // b is read in feet and converted: 240 / 304.8 ft × 304.8 gives 240.
            Assert.Equal(240, Math.Round(instance.Symbol.LookupParameter("b").AsDouble() * 304.8));
            var at = ((LocationPoint)instance.Location).Point;
            Assert.Equal(3000, Math.Round(at.X * 304.8));
            Assert.Equal(0, Math.Round(at.Y * 304.8));
            // It stands its 3000 mm: 0.24 × 0.24 × 3 m³.
            Assert.Equal(0.1728, Math.Round(instance.get_Parameter(BuiltInParameter.HOST_VOLUME_COMPUTED).AsDouble() * Math.Pow(0.3048, 3), 4));
            Assert.Equal(ComponentType.GouZaoZhu, column.ComponentType);
            // With BianHao set, the define takes its name from it.
            Assert.Equal("GZ1", column.ComponentDef.Name);
            Assert.Equal(layerId, column.ComponentDef.LayerId);
            Assert.Equal(wall.Id, column.ParentId);
            Assert.Contains(column.Id, wall.ChildrenIds);
            Assert.Contains(column, components.GetComponentInstances(ComponentType.GouZaoZhu));
        }

        [Fact]
        public void ColumnsOfOneSizeShareTheirType()
        {
            // There is no BianHao. The same info object is reused, and only the point moves, from
            // 0 to 6000 mm, the wall's two ends.
            var info = new GouZaoZhuLayoutInfo { ParentWall = wall, Width = "240", Length = "360", Height = 3000, LayoutPoint = new BriraLin.RvtWrapper.Core.DB.XYZ(0, 0, 0) };
            var first = Make(info);
            info.LayoutPoint = new BriraLin.RvtWrapper.Core.DB.XYZ(6000 / 304.8, 0, 0);
            var second = Make(info);

            var a = (FamilyInstance)document.GetElement(first.RvtId);
            var b = (FamilyInstance)document.GetElement(second.RvtId);
            Assert.Equal(a.Symbol.Id, b.Symbol.Id);
            // Without BianHao, the define is named after the type, width then length.
            Assert.Equal("构造柱 240x360", first.ComponentDef.Name);
            // Assert.Same shows both columns share one define object, not two equal ones.
            Assert.Same(first.ComponentDef, second.ComponentDef);
        }
    }
}
