/*
 * Tests the finish commands on small XML-described models: wall faces made from plan model lines,
 * roof finishes on a slab, batch room components, exterior-wall decoration pieces and column
 * decoration pieces. Each class builds its project from a model string. xUnit creates a new
 * instance for each fact, so every test gets a fresh project, and Dispose releases it. Model edits
 * go through project.Change under a transaction name. Results are read back from
 * project.Model.ModelComponentManager, which holds the component instances, their defines and each
 * define's LayerId storey.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.ExteriorWallDatas;
using BriraLin.RAC.Core.StructProfession.ComponentCategories;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Decorations;
using BriraLin.RAC.UserInterfaces.IntegratedControlService.Modules.Modeling;
using BriraLin.RAC.UserInterfaces.IntegratedControlService.Modules.Modeling.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.Models;
using Xunit;
using Zhu = BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Decorations.ZhuangShiCreationByZhu;

namespace BriraLin.RAC.UserInterfaces.Creators.Tests
{
    /// <summary>
    /// The finish commands of the ribbon on a one-room stand-in model: wall faces (墙面) from the
    /// plan's model lines, roof finishes (屋面) on a slab.
    /// </summary>
    public class DecorationCommandTests : System.IDisposable
    {
        /// <summary>
        /// Two storeys 3000 mm apart, with one 6000 x 4000 mm slab of 120 mm thickness on 2F. The
        /// roof-finish test picks this slab.
        /// </summary>
        private const string Model = @"<model title='Finish' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <floorType id='FT' name='楼板 120' thickness='120'/>
  <floor id='F1' type='FT' level='L2'><loop>0,0 6000,0 6000,4000 0,4000</loop></floor>
</model>";

        /// <summary>
        /// This is an instance field, so each fact gets its own project and no test sees another's
        /// elements.
        /// </summary>
        private readonly StandInProject project = new StandInProject(Model);

        public void Dispose() => project.Dispose();

        /// <summary>A line drawn in the plan of 1F: on its level's sketch plane.</summary>
        private ModelCurve PlanLine()
        {
            // The line is assigned inside the Change callback and returned after the change is
            // done.
            ModelCurve line = null;
            // The level named 1F is looked up because the sketch plane must sit on it. The first
            // test expects the wall face on storey 1F for that reason.
            Level level = project.Element<Level>(l => l.Name == "1F");
            // 6000 mm becomes 6000 / 304.8 ≈ 19.685 ft, since Revit coordinates are in feet. The
            // line runs from the origin along x.
            project.Change("line", () => line = project.Document.Create.NewModelCurve(Line.CreateBound(XYZ.Zero, new XYZ(6000 / 304.8, 0, 0)), SketchPlane.Create(project.Document, level.Id)));
            return line;
        }

        /// <summary>What the wall-face command (墙面) does with the lines picked.</summary>
        private void WallFaces(params ElementId[] lines)
        {
            // Maps the given element ids to QiangMian components named "墙面" inside one change
            // named "创建墙面". Because the parameter is params, one call can map several lines.
            project.Change("创建墙面", () => ComponentMapping.MapElements(project.Document, lines, ComponentType.QiangMian, "墙面"));
        }

        /// <summary>What the roof-finish command (屋面) does with the elements picked.</summary>
        private class RoofFinish : WuMianCreationCommand
        {
            /// <summary>
            /// Selects the picked elements first, so the command sees them as the active selection.
            /// It then runs CreateFaceComponent inside a change named by the command's own
            /// TransactionName.
            /// </summary>
            public void Create(StandInProject project, params ElementId[] picked)
            {
                project.UIApplication.ActiveUIDocument.Selection.SetElementIds(picked);
                project.Change(TransactionName, () => CreateFaceComponent(picked, project.UIApplication));
            }
        }

        [Fact]
        public void AModelLineOfThePlanBecomesAWallFaceOfItsStorey()
        {
            ModelCurve line = PlanLine();

            WallFaces(line.Id);

            // Assert.Single returns the one instance keyed by the line's UniqueId. It fails if the
            // mapping made none or more than one.
            ModelInstance face = Assert.Single(project.Model.ModelComponentManager.GetModelInstances(line.UniqueId));
            Assert.Equal(ComponentType.QiangMian, face.ComponentType);
            // The expected storey is 1F because PlanLine draws on 1F's sketch plane.
            Assert.Equal(project.Storey("1F").Id, face.ComponentDef.LayerId);
        }

        [Fact]
        public void ARoofFinishIsARoofFinishBesideTheStoreysWallFaces()
        {
            // The slab is on L2, so its roof finish belongs with 2F.
            Floor slab = project.Element<Floor>();
            WallFaces(PlanLine().Id);
            var wallFace = project.Model.ModelComponentManager.GetComponentInstances(ComponentType.QiangMian).Single();
            // Moves the wall face to 2F so that 2F already holds a QiangMian before the roof
            // finish is made. The instance's layer and its define's LayerId are both set, because
            // storeys are read from ComponentDef.LayerId.
            project.Model.ModelComponentManager.ModifyModelInstanceLayer(wallFace, project.Storey("2F").Id);
            project.Model.ModelComponentManager.GetComponentDefine(wallFace.ComponentDef.Id).LayerId = project.Storey("2F").Id;

            new RoofFinish().Create(project, slab.Id);

            // The roof finish must still be a separate WuMian named "屋面" keyed by the slab, not
            // merged into 2F's wall face.
            ModelInstance roof = Assert.Single(project.Model.ModelComponentManager.GetModelInstances(slab.UniqueId));
            Assert.Equal(ComponentType.WuMian, roof.ComponentType);
            Assert.Equal("屋面", roof.ComponentDef.Name);
        }
    }

    /// <summary>
    /// The batch room finishes (批量房间装饰): its window makes every placed room of the document a
    /// room component, level by level (FangJianAutoCreationViewModel.Create over RoomComponents).
    /// </summary>
    public class BatchRoomFinishTests : System.IDisposable
    {
        /// <summary>
        /// One room on each level. After the loop, each room should show up as one component on its
        /// own storey.
        /// </summary>
        private readonly StandInProject project = new StandInProject(@"<model title='Rooms' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <room id='R1' level='L1' name='客厅' number='101' height='3000'><loop>0,0 6000,0 6000,4000 0,4000</loop></room>
  <room id='R2' level='L2' name='卧室' number='201' height='3000'><loop>0,0 4000,0 4000,4000 0,4000</loop></room>
</model>");

        public void Dispose() => project.Dispose();

        [Fact]
        public void EachStoreysRoomsBecomeRoomComponentsOfThatStorey()
        {
            // Runs once per Level in the document. FindRooms is given each level's id, so rooms
            // are gathered and created one storey at a time.
            foreach (Level level in new FilteredElementCollector(project.Document).OfClass(typeof(Level)).Cast<Level>())
            {
                RoomComponents.Create(project.Document, RoomComponents.FindRooms(project.Document, null, level.Id), null);
            }

            // Ordering by Instance.Id.IntegerValue gives a fixed order, so the comparison with the
            // 1F, 2F pair does not depend on the manager's enumeration order.
            var rooms = project.Model.ModelComponentManager.GetComponentInstances(ComponentType.FangJian).OrderBy(r => r.Instance.Id.IntegerValue).ToList();
            // Comparing whole sequences also checks that exactly two room components exist.
            Assert.Equal(new[] { project.Storey("1F").Id, project.Storey("2F").Id }, rooms.Select(r => r.ComponentDef.LayerId));
            Assert.All(rooms, r => Assert.Equal("房间", r.ComponentDef.Name));
        }
    }

    /// <summary>
    /// The exterior-wall decoration (外墙装饰, WaiQiangZhuangShiCreationCommand) on the storeys' kept exterior
    /// walls, 1F's and 2F's along the same line. Its creation reads the window's view model (WPF-typed fields)
    /// and names MessageBox: what is tried here is the rules it runs on, in WaiQiangZhuangShiSupport.
    /// </summary>
    public class ExteriorWallDecorationTests : System.IDisposable
    {
        /// <summary>
        /// W1 stands on 1F up to L2, and W2 stands on 2F at 2800 mm high. Both run along the same
        /// line from (0,0) to (6000,0).
        /// </summary>
        private readonly StandInProject project = new StandInProject(@"<model title='Facade' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/>
  <wall id='W2' type='WT' level='L2' height='2800' start='0,0' end='6000,0'/>
</model>");

        /// <summary>The decoration's define, added while 1F was the storey selected.</summary>
        private readonly ZhuangShiDefine define;

        public ExteriorWallDecorationTests()
        {
            // The define is put on 1F. The first test then shows that a piece on 2F's wall still
            // lands on 2F.
            define = new ZhuangShiDefine(ComponentType.QiangMian, "外墙面") { Layer = project.Storey("1F") };
            // Every storey gets a kept entry with exactly one wall, marked exterior and mapped as
            // a Qiang. Boundary relies on this when it expects one curve.
            foreach (var storey in project.Model.ProjLayerMgr.Layers)
            {
                var kept = new WallExtraDataOneLayer();
                // Storeys are matched to walls by comparing the wall's level id, as a string, with
                // the storey's RvtId.
                Wall wall = project.Element<Wall>(w => w.LevelId.IntegerValue.ToString() == storey.RvtId);
                kept.WallData.Add(new WallExtraData { WallUniqueId = wall.UniqueId, IsExterior = true, WallInstance = project.Map(wall, ComponentType.Qiang, "墙 200") });
                project.Model.ExternalWallsWithLayersManager.ExternalWallInfo[storey] = kept;
            }
        }

        public void Dispose()
        {
            // Made is reached through the type, so it is shared by all test instances. It is
            // cleared so that pieces recorded by one test do not reach the next.
            DecorationModel.Made.Clear();
            project.Dispose();
        }

        /// <summary>The storey's boundary curve, as the creation reads it (its kept wall's location line).</summary>
        private BriraLin.RvtWrapper.Core.DB.ICurve Boundary(string storey)
        {
            // The two Single calls check that the storey yields one segment group holding one
            // curve, the location line of its kept wall.
            return new WaiQiangZhuangShiCreationCommand.WaiQiangBoundary(project.Storey(storey)).BoundarySegments.Values.Single().Single();
        }

        /// <summary>A piece of the define's type made along the curve, as the creation makes it.</summary>
        private DecorationInstance Piece(BriraLin.RvtWrapper.Core.DB.ICurve curve)
        {
            // Builds the piece the way the creation does. It makes a type from the define and a
            // default-named instance for Intelligent_WallDecoration. It then gives the instance a
            // one-line CurveArray between the curve's two ends as its generated data.
            var type = new ZhuangShiType(define);
            var piece = NamedUtil.CreateDefaultName(ProfessionType.Intelligent_WallDecoration, type.DynamicModelDefine);
            var line = new CurveArray();
            line.Append(Line.CreateBound(ConvertUtil.ToXYZ(curve.GetEndPoint(0)), ConvertUtil.ToXYZ(curve.GetEndPoint(1))));
            // This change carries out the generation, so the instance's element, RvtId and storey
            // exist only after it commits.
            project.Change("创建内墙装饰", () => piece.SetExtensionGeneratedDatas(new List<IExtensionData>
            {
                new ElementReferenceData(null, type.SystemClassification.ToGenerationOption(new GenerationOption { CurveArray = line, Document = project.Document }))
            }));
            return piece;
        }

        [Fact]
        public void ABoundaryCurveKnowsItsWallAndAPieceAlongItIsAComponentOfTheWallsStorey()
        {
            var curve = Boundary("2F");

            // GetNativeElementId on the boundary curve gives back the 2F wall it came from.
            Assert.Equal(project.Element<Wall>(w => w.LevelId.IntegerValue.ToString() == project.Storey("2F").RvtId).Id, curve.GetNativeElementId());
            // The expected storey is 2F, the wall's storey, even though the define's Layer is 1F.
            Assert.Equal(project.Storey("2F").Id, Piece(curve).ComponentDef.LayerId);
        }

        [Fact]
        public void DecoratingAStoreyDeletesOnlyThePiecesOnTheStoreysBeingDecorated()
        {
            DecorationInstance first = Piece(Boundary("1F"));
            DecorationInstance second = Piece(Boundary("2F"));

            // the creation's predicate answers delete for every piece offered (its tree holds no legend symbols)
            project.Change("删除图例样式不匹配的构件实例", () => ElementUtil.DeleteMeetRequirementElement(project.Document, new[] { project.Storey("2F") }, piece => true));

            // Made loses the deleted 2F piece and keeps only the 1F one, so deletion also removes
            // entries from it.
            Assert.Equal(new[] { first }, DecorationModel.Made);
            Assert.NotNull(project.Document.GetElement(first.RvtId));
            Assert.Null(project.Document.GetElement(second.RvtId));
        }
    }

    /// <summary>
    /// 柱装饰 (ZhuangShiCreationByZhu) on a column and a floor. The command doesn't load under Mono (its type window's
    /// field is WPF-typed): its steps after that window (CreateNewComponentOrModification, mode 座面之间绘制装饰柱) run
    /// here as it joins them.
    /// </summary>
    public class ColumnDecorationTests : System.IDisposable
    {
        /// <summary>
        /// A 400 x 400 column at the origin from L1 to L2, with a slab on L2 covering it.
        /// </summary>
        private readonly StandInProject project = new StandInProject(@"<model title='Column' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <floorType id='FT' name='楼板 120' thickness='120'/>
  <family name='混凝土-矩形-柱' category='OST_StructuralColumns'>
    <symbol id='C4' name='400x400'><param name='b' value='400' type='length'/><param name='h' value='400' type='length'/></symbol>
  </family>
  <floor id='F1' type='FT' level='L2'><loop>0,0 6000,0 6000,4000 0,4000</loop></floor>
  <column id='C1' type='C4' level='L1' topLevel='L2' at='0,0'/>
</model>");

        public void Dispose() => project.Dispose();

        [Fact]
        public void TheColumnsFaceAndTheFloorMakeThreePiecesUnderTheColumnOnItsStorey()
        {
            // The column is mapped as a Zhu so it can be the parent of the pieces.
            ModelInstance column = project.Map(project.Element<FamilyInstance>(), ComponentType.Zhu, "400x400");
            UIApplication app = project.UIApplication;
            // Both the column and the floor are selected.
            app.ActiveUIDocument.Selection.SetElementIds(new[] { project.Element<FamilyInstance>().Id, project.Element<Floor>().Id });
            // The column is centred at x = 0 and is 400 mm wide, so x = 200 mm lies on its +x
            // face. 1500 mm is half the storey height.
            app.ActiveUIDocument.Selection.PresetPoints.Add(new XYZ(200 / 304.8, 0, 1500 / 304.8)); // on the column's face x = 200 mm
            Zhu.RevitApplication.Current = app; // as TryReloadProject
            Zhu.SetFace face = null;
            ModelInstance parent = null;
            project.Change("RvtTaskCommandSchedule", () =>
            {
                // The parent is the component of the selected instance, and the face is the set
                // face built from the selected face. Both are read inside one change.
                parent = Zhu.InstanceService.GetInstance(app.GetSelectorInstance().InstanceId);
                face = Zhu.SetFace.GetSetFaceByFace(Zhu.InstanceService.GetSelectedFace(app), null);
            });
            // The face's normal drives both Acquire steps below.
            XYZ normal = ((PlanarFace)face.GetFace()).FaceNormal;
            // Select is lazy, so the three PickObject calls run only when the HashSet below
            // enumerates the sequence. Enumerating it again would pick again.
            var floors = Enumerable.Range(0, 3).Select(i => app.ActiveUIDocument.Selection.PickObject(ObjectType.Element, new Zhu.SelectByClassAndCategory(typeof(Floor)), ""));
            // Each pick is resolved to its Floor, and the sketch profile of that floor becomes a
            // Profile.
            var outlines = new HashSet<Zhu.Profile>(floors.Select(f => new Zhu.Profile(((Floor)Zhu.NewCommon.SearchComponentOrZhuOrShouOrKuangOrZhuangShi(f.ElementId)).GetSketch().Profile)));
            // Edges are acquired from the outlines along the normal, then floors from those edges.
            // UnderlyLayer is the list of layers used below.
            var layers = Zhu.SetFloor.Acquire(Zhu.SetEdge.Acquire(outlines, normal), normal).UnderlyLayer;
            // The constraint layer is layers[2 - i], so pieces 0, 1 and 2 take layers 2, 1 and 0.
            // This indexing expects exactly three layers.
            var pieces = layers.Select((l, i) => new Zhu.ZhuShiInstance(ComponentType.QiangMian, parent, l.GetPlanarFace().GetTransformedCurveLoops().FlattenToCurveArrays())
                { ConstrainRelation = new Zhu.SeatValue(face.GetEdges(), app.GetLevel()) { Layers = { layers[2 - i] } } }).ToList();
            // Each piece is saved as a component instance first, then given its geometry by the
            // creator the factory returns.
            project.Change("RvtTaskCommandSchedule", () => pieces.ForEach(p => Zhu.CreatorFactory.CreateDefaultCreatorOfTimberColumn(project.Document, Zhu.InstanceService.SaveComponentInstance(p)).Create()));

            Assert.Equal(3, pieces.Count);
            Assert.All(pieces, p =>
            {
                // Assert.Same checks that the manager holds this very object, not an equal copy.
                Assert.Same(p, project.Model.ModelComponentManager.GetComponentInstance(p.Id));
                Assert.Equal(column.Id, p.ParentId);
                Assert.Equal(project.Storey("1F").Id, p.ComponentDef.LayerId);
                Assert.IsType<DirectShape>(project.Document.GetElement(p.RvtId));
            });
            // The column's child ids must list the pieces in the order they were made.
            Assert.Equal(pieces.Select(p => p.Id), column.ChildrenIds);
        }
    }
}
