using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Core.ExternalWallManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.ExteriorWallDatas;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands.AreaBoundaryBaseCommands;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Creators.Tests
{
    /// <summary>
    /// The storey data the exterior-wall boundary lines (提取墙边界) and the scaffolding boundary
    /// (脚手架边界) are read from: a 6000 x 4000 box of walls drawn clockwise (their exterior faces
    /// outward), whose walls the project records as 1F's exterior walls; 1F has a floor plan and an
    /// area plan, 2F none. The commands themselves hold WPF windows (their storey window and the
    /// command's own Window field), so Mono loads neither them nor their static helpers.
    /// </summary>
    public class BoundaryLineTests : System.IDisposable
    {
        private const string Model = @"<model title='Boundary' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wall id='W' type='WT' level='L1' topLevel='L2' start='0,0' end='0,4000'/>
  <wall id='N' type='WT' level='L1' topLevel='L2' start='0,4000' end='6000,4000'/>
  <wall id='E' type='WT' level='L1' topLevel='L2' start='6000,4000' end='6000,0'/>
  <wall id='S' type='WT' level='L1' topLevel='L2' start='6000,0' end='0,0'/>
  <view type='FloorPlan' level='L1' name='1F'/>
  <view type='AreaPlan' level='L1' name='脚手架 1F'/>
</model>";

        private readonly StandInProject project = new StandInProject(Model);

        public void Dispose() => project.Dispose();

        private static string Mm(Curve c)
        {
            XYZ a = c.GetEndPoint(0), b = c.GetEndPoint(1);
            return System.Math.Round(a.X * 304.8) + "," + System.Math.Round(a.Y * 304.8) + "-" + System.Math.Round(b.X * 304.8) + "," + System.Math.Round(b.Y * 304.8);
        }

        /// <summary>The project's exterior-wall data with the four walls as 1F's exterior walls.</summary>
        private IExternalWallsWithLayersManager ExteriorWallsOf1F()
        {
            var walls = new FilteredElementCollector(project.Document).OfClass(typeof(Wall)).Cast<Wall>().ToList();
            var exterior = new WallExtraDataOneLayer { HasExecuted = true };
            walls.ForEach(w => exterior.WallData.Add(new WallExtraData { WallInstance = project.Map(w, ComponentType.Qiang, "墙 200"), IsOriginal = true }));
            var manager = project.Model.ExternalWallsWithLayersManager;
            manager.ExternalWallInfo[project.Storey("1F")] = exterior;
            return manager;
        }

        private string[] DetailLinesOf(View view)
        {
            return new FilteredElementCollector(project.Document, view.Id).OfClass(typeof(DetailCurve)).Cast<DetailCurve>().Select(c => Mm(c.GeometryCurve)).OrderBy(s => s, System.StringComparer.Ordinal).ToArray();
        }

        private static readonly string[] Faces = new[] { "-100,0--100,4000", "0,4100-6000,4100", "6000,-100-0,-100", "6100,4000-6100,0" }.OrderBy(s => s, System.StringComparer.Ordinal).ToArray();

        [Fact]
        public void TheStoreysExteriorWallsAreDrawnInItsPlanAndTheLinesMadeForItAreItsLegend()
        {
            var manager = ExteriorWallsOf1F();
            var plan = project.Element<ViewPlan>(v => v.ViewType == ViewType.FloorPlan);
            ModelCurve made = null;
            project.Change("made before", () => made = project.Document.Create.NewModelCurve(Line.CreateBound(new XYZ(0, -1, 0), new XYZ(1, -1, 0)), SketchPlane.Create(project.Document, plan.GenLevel.Id)));
            manager.AddAreaBoundaryLine(new[] { new AreaBoundaryLine { CurLayer = project.Storey("1F"), Id = made.Id.IntegerValue, IndexNumber = 3 } });
            var lines = new List<AreaBoundaryLine>();
            var legends = new List<LegendComponent>();

            manager.InitializeLayerComponents(project.Document.PathName, lines, legends, project.Document, plan);

            Assert.Equal(Faces, DetailLinesOf(plan));
            Assert.Equal(3, Assert.Single(lines).IndexNumber);
            Assert.Equal(made.UniqueId, Assert.Single(legends).UniqueId.ToString());
            Assert.Equal(made.UniqueId, Assert.Single(project.Models.GetCurrentLegendComponents(project.Document)).UniqueId.ToString());
        }

        /// <summary>
        /// 脚手架边界 after 外墙边界: the floor plan's boundary model lines (drawn from the lower or left
        /// end) show in the storey's area plan too, but are not drawn in it: each wall's face is
        /// drawn there, so the area plan's lines are all four sides.
        /// </summary>
        [Fact]
        public void TheAreaPlanGetsEveryWallsFaceThoughTheFloorPlansBoundaryLinesShowInIt()
        {
            var manager = ExteriorWallsOf1F();
            var level = project.Element<Level>(l => l.Name == "1F");
            var made = new List<ModelCurve>();
            project.Change("外墙边界", () =>
            {
                foreach (var side in new[] { new[] { 0, -100, 6000, -100 }, new[] { 6100, 0, 6100, 4000 }, new[] { 0, 4100, 6000, 4100 }, new[] { -100, 0, -100, 4000 } })
                {
                    made.Add(project.Document.Create.NewModelCurve(Line.CreateBound(new XYZ(side[0] / 304.8, side[1] / 304.8, 0), new XYZ(side[2] / 304.8, side[3] / 304.8, 0)), SketchPlane.Create(project.Document, level.Id)));
                }
            });
            manager.AddAreaBoundaryLine(made.Select(m => new AreaBoundaryLine { CurLayer = project.Storey("1F"), Id = m.Id.IntegerValue }));
            var areaPlan = project.Element<ViewPlan>(v => v.ViewType == ViewType.AreaPlan);

            manager.InitializeLayerComponents(project.Document.PathName, new List<AreaBoundaryLine>(), new List<LegendComponent>(), project.Document, areaPlan);

            Assert.Equal(Faces, DetailLinesOf(areaPlan));
        }

        /// <summary>
        /// The storey chosen in the command's window (its copy of the project's storey) has no plan
        /// yet; the user answers to load it: the plan service makes the plan on that storey's level,
        /// and the storey's top is its bottom and height.
        /// </summary>
        [Fact]
        public void TheStoreyChosenWithoutAPlanGetsItsPlanAndKeepsItsHeight()
        {
            var storey = project.Storey("2F");
            var chosen = new AreaBoundaryCreationBaseCommand.Layer(storey) { Project = project.Model };

            Assert.True(new BriraLin.RvtWrapper.RevitModel.ExportPlan.DXFExportService().ExportDxfAndFilter(project.Document, "/ExportDXFTempPath/", "ExportDXFTemp.dxf", chosen));

            Assert.Equal("2F", project.Element<ViewPlan>(v => v.GenLevel.Name == "2F").Name);
            Assert.Equal(storey.Level + storey.Height, chosen.LayerTopValue);
        }
    }
}
