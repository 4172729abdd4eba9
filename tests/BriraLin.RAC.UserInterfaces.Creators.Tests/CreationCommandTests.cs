/*
 * Each test opens a StandInProject from an inline model and runs one creation step. The step is
 * either a command's protected entry point, reached through a small subclass, or the service or
 * helper that the command calls. The test then checks both the Revit elements and the project's
 * component records in ModelComponentManager. Edits run inside project.Change under a name, and
 * storeys are looked up with project.Storey to compare layer ids.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Areas;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.GouZaoZhuCommands;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.JiaoShouJias;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.TuFangs;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Creators.Tests
{
    /// <summary>
    /// Creation commands of the ribbon that need no window, as the host runs them past the add-in's own
    /// checks (their prompts are WPF), on stand-in models made the project's.
    /// </summary>
    public class CreationCommandTests
    {
        /// <summary>建筑面积: the finish floor of the active area plan's area.</summary>
        private class FinishFloor : CreateAreaCommand
        {
            /// <summary>
            /// Builds ExternalCommandData on the project's UIApplication, with a null message and
            /// an empty element set, and returns the command's Result.
            /// </summary>
            public Result Run(StandInProject project)
            {
                string message = null;
                return ExecuteInternal(new ExternalCommandData(project.UIApplication), ref message, new ElementSet());
            }
        }

        [Fact]
        public void TheAreaOfTheAreaPlanGetsAFinishFloorThatIsAFloorFinishComponentOfItsStorey()
        {
            using (var project = new StandInProject(@"<model title='Area' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <floorType id='FT' name='楼板 120' thickness='120'/>
  <view type='AreaPlan' level='L1' name='建筑面积 1F'/>
  <area id='A1' level='L1' name='建筑面积'><loop>0,0 6000,0 6000,4000 0,4000</loop></area>
</model>"))
            {
                Assert.Equal(Result.Succeeded, new FinishFloor().Run(project));

                Floor floor = project.Element<Floor>();
                // Exactly one component record is keyed by the new floor's UniqueId.
                ModelInstance finish = Assert.Single(project.Model.ModelComponentManager.GetModelInstances(floor.UniqueId));
                // The tuple compares the type and the layer together: the floor finish belongs to
                // the 1F storey, the level the area plan and area are on.
                Assert.Equal((ComponentType.DiMian, project.Storey("1F").Id), (finish.ComponentType, finish.ComponentDef.LayerId));
                // HOST_AREA_COMPUTED is in square feet. Multiplying by 0.3048 twice gives m²: 6000
                // mm by 4000 mm is 6 m by 4 m, which is 24.0 after rounding to three places.
                Assert.Equal(24.0, System.Math.Round(floor.get_Parameter(BuiltInParameter.HOST_AREA_COMPUTED).AsDouble() * 0.3048 * 0.3048, 3));
            }
        }

        /// <summary>建筑范围: what the command does with the elements picked, in its transaction.</summary>
        private class BuildingRange : JianZhuFanWeiCreationCommand
        {
            public void Create(StandInProject project, params ElementId[] picked)
            {
                // CreateComponent runs inside the named change, as it would in the command's
                // transaction.
                project.Change("建筑范围", () => CreateComponent(picked, project.UIApplication));
            }
        }

        [Fact]
        public void ThePickedWallsButNotTheSlabBecomeTheBuildingRange()
        {
            using (var project = new StandInProject(@"<model title='Range' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <floorType id='FT' name='楼板 120' thickness='120'/>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/>
  <wall id='W2' type='WT' level='L1' topLevel='L2' start='6000,0' end='6000,4000'/>
  <floor id='F1' type='FT' level='L1'><loop>0,0 6000,0 6000,4000 0,4000</loop></floor>
</model>"))
            {
                var walls = new FilteredElementCollector(project.Document).OfClass(typeof(Wall)).Select(w => w.Id).ToArray();

                // The floor is picked along with the two walls, so the assertion shows it is left
                // out.
                new BuildingRange().Create(project, walls.Concat(new[] { project.Element<Floor>().Id }).ToArray());

                var range = project.Model.ModelComponentManager.GetComponentInstances(ComponentType.JianZhuFanWei);
                // Sorting both sides compares the sets: the range's Revit ids are exactly the
                // walls' UniqueIds, so none belongs to the floor.
                Assert.Equal(walls.Select(w => project.Document.GetElement(w).UniqueId).OrderBy(u => u), range.Select(r => r.RvtId).OrderBy(u => u));
                Assert.All(range, r => Assert.Equal(("建筑范围", project.Storey("1F").Id), (r.ComponentDef.Name, r.ComponentDef.LayerId)));
            }
        }

        /// <summary>清除无效构件: what the command runs once confirmed (its confirmation is a WPF window).</summary>
        [Fact]
        public void AMadeComponentWhoseElementIsGoneIsClearedFromTheProjectAndItsWall()
        {
            // The constructional-column tests' model: a 200 wall along x on 1F, a 300x300 column type.
            using (var project = new StandInProject(GouZaoZhuColumnTests.Model))
            {
                // Maps the wall to a Qiang component record, which the columns below take as their
                // parent.
                ModelInstance wall = project.Map(project.Element<Wall>(), ComponentType.Qiang, "墙 200");
                ModelInstance kept = null, gone = null;
                project.Change("GZZ", () =>
                {
                    var service = new GouZaoZhuColumnService(project.Document, project.Model);
                    // Columns of 240 by 240 and 3000 high sit at x = 0 and at x = 6000 mm,
                    // converted to feet by dividing by 304.8.
                    kept = service.Create(new GouZaoZhuLayoutInfo { ParentWall = wall, Width = "240", Length = "240", Height = 3000, LayoutPoint = new BriraLin.RvtWrapper.Core.DB.XYZ(0, 0, 0) });
                    gone = service.Create(new GouZaoZhuLayoutInfo { ParentWall = wall, Width = "240", Length = "240", Height = 3000, LayoutPoint = new BriraLin.RvtWrapper.Core.DB.XYZ(6000 / 304.8, 0, 0) });
                });
                // Deleting the Revit element leaves gone's component record pointing at nothing.
                project.Change("删除", () => project.Document.Delete(project.Document.GetElement(gone.RvtId).Id));

                // RemoveInvalidInstances returns how many records it removed: one, for gone.
                Assert.Equal(1, new InvalidComponentsCleaner().RemoveInvalidInstances(project.Document));

                Assert.Equal(new[] { kept }, project.Model.ModelComponentManager.GetComponentInstances(ComponentType.GouZaoZhu));
                // The removal also drops gone from the parent wall's ChildrenIds, so only kept's
                // id remains.
                Assert.Equal(new[] { kept.Id }, wall.ChildrenIds);
            }
        }

        /// <summary>脚手架: the command as the host runs it on the lines picked.</summary>
        private class Scaffold : ManualCreateJiaoShouJia
        {
            public Result Run(StandInProject project)
            {
                string message = null;
                return ExecuteInternal(new ExternalCommandData(project.UIApplication), ref message, new ElementSet());
            }
        }

        [Fact]
        public void APickedPlanLineBecomesAScaffoldOfItsStorey()
        {
            using (var project = new StandInProject(@"<model title='Scaffold' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
</model>"))
            {
                ModelCurve line = null;
                Level level = project.Element<Level>(l => l.Name == "1F");
                // A 6000 mm line along x at z = 0, on a sketch plane of 1F's level.
                project.Change("line", () => line = project.Document.Create.NewModelCurve(Line.CreateBound(XYZ.Zero, new XYZ(6000 / 304.8, 0, 0)), SketchPlane.Create(project.Document, level.Id)));
                // The command works on the current selection, so the line is selected before it
                // runs.
                project.UIApplication.ActiveUIDocument.Selection.SetElementIds(new[] { line.Id });

                Assert.Equal(Result.Succeeded, new Scaffold().Run(project));

                ModelInstance scaffold = Assert.Single(project.Model.ModelComponentManager.GetComponentInstances(ComponentType.JiaoShouJia));
                Assert.Equal(("脚手架", project.Storey("1F").Id), (scaffold.ComponentDef.Name, scaffold.ComponentDef.LayerId));
                // The scaffold's RvtId resolves to a ModelCurve, which the length check relies on.
                var made = (ModelCurve)project.Document.GetElement(scaffold.RvtId);
                // The length is in feet; times 304.8 gives the 6000 mm of the picked line.
                Assert.Equal(6000, System.Math.Round(made.GeometryCurve.Length * 304.8));
            }
        }

        /// <summary>
        /// 复制面积: what the command runs on the selected areas once its name window gave the copies' plan name (its
        /// window and its check's prompt are WPF).
        /// </summary>
        [Fact]
        public void ACopiedAreaGetsAPlanOfTheNameOnItsLevelWithItsBoundaryLinesAndANewArea()
        {
            using (var project = new StandInProject(@"<model title='Copy' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <view type='AreaPlan' level='L1' name='建筑面积 1F'/>
  <area id='A1' level='L1' name='建筑面积'><loop>0,0 6000,0 6000,4000 0,4000</loop></area>
</model>"))
            {
                Area area = project.Element<Area>();
                var created = new System.Collections.Generic.List<Area>();

                // The last argument is the plan name that the name window would supply.
                project.Change("CopyPress", () => UserDefinedAreaCreator.TryDuplicateAreas(project.Document, new[] { area }, created, "建筑面积 1F副本"));

                ViewPlan plan = project.Element<ViewPlan>(v => v.Name == "建筑面积 1F副本");
                // The new plan shares the original area's level and area scheme.
                Assert.Equal((area.LevelId, area.AreaScheme.Id), (plan.GenLevel.Id, plan.AreaScheme.Id));
                // Four model curves are the copied area's four boundary sides from its rectangular
                // loop.
                Assert.Equal(4, new FilteredElementCollector(project.Document).OfClass(typeof(ModelCurve)).Count());
                Area copy = Assert.Single(created);
                Assert.Equal((area.LevelId, area.AreaScheme.Id), (copy.LevelId, copy.AreaScheme.Id));
            }
        }

        /// <summary>
        /// 建筑面积 as a structural floor with an equipment layer, in a project without the layer's floor type: the
        /// command stops, its transaction rolled back with the floor it had made.
        /// </summary>
        [Fact]
        public void AFinishFloorWithoutTheEquipmentLayerTypeLeavesNoFloorAndNoOpenTransaction()
        {
            using (var project = new StandInProject(@"<model title='Equipment' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <floorType id='FT' name='地面-1-楼板' thickness='120'/>
  <view type='AreaPlan' level='L1' name='建筑面积 1F'/>
  <area id='A1' level='L1' name='建筑面积'><loop>0,0 6000,0 6000,4000 0,4000</loop></area>
</model>"))
            {
                // The static flag is turned on for this run only; finally resets it even if the
                // assertion fails, so other tests see false.
                ModelingEntity.FinishFloorCreate = true;
                try
                {
                    // The command still returns Succeeded even though it stops.
                    Assert.Equal(Result.Succeeded, new FinishFloor().Run(project));
                }
                finally
                {
                    ModelingEntity.FinishFloorCreate = false;
                }

                // A document that is no longer modifiable has no transaction left open.
                Assert.False(project.Document.IsModifiable);
                // No floor is left, so the one the command made was rolled back.
                Assert.Empty(new FilteredElementCollector(project.Document).OfClass(typeof(Floor)));
            }
        }
    }
}
