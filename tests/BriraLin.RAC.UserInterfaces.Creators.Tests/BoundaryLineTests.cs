using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.ExteriorWallDatas;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands.AreaBoundaryBaseCommands;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Creators.Tests
{
    /// <summary>
    /// The storey data the exterior-wall boundary lines (提取墙边界) are read from: a 6000 x 4000
    /// box of walls drawn clockwise (their exterior faces outward), whose walls the project
    /// records as 1F's exterior walls.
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
</model>";

        private readonly StandInProject project = new StandInProject(Model);

        public void Dispose() => project.Dispose();

        private static string Mm(Curve c)
        {
            XYZ a = c.GetEndPoint(0), b = c.GetEndPoint(1);
            return System.Math.Round(a.X * 304.8) + "," + System.Math.Round(a.Y * 304.8) + "-" + System.Math.Round(b.X * 304.8) + "," + System.Math.Round(b.Y * 304.8);
        }

        [Fact]
        public void TheStoreysExteriorWallsAreDrawnInItsPlanAndTheLinesMadeForItAreItsLegend()
        {
            var walls = new FilteredElementCollector(project.Document).OfClass(typeof(Wall)).Cast<Wall>().ToList();
            var exterior = new WallExtraDataOneLayer { HasExecuted = true };
            walls.ForEach(w => exterior.WallData.Add(new WallExtraData { WallInstance = project.Map(w, ComponentType.Qiang, "墙 200"), IsOriginal = true }));
            var manager = project.Model.ExternalWallsWithLayersManager;
            manager.ExternalWallInfo[project.Storey("1F")] = exterior;
            var plan = project.Element<ViewPlan>();
            ModelCurve made = null;
            project.Change("made before", () => made = project.Document.Create.NewModelCurve(Line.CreateBound(new XYZ(0, -1, 0), new XYZ(1, -1, 0)), SketchPlane.Create(project.Document, plan.GenLevel.Id)));
            manager.AddAreaBoundaryLine(new[] { new AreaBoundaryLine { CurLayer = project.Storey("1F"), Id = made.Id.IntegerValue, IndexNumber = 3 } });
            var lines = new List<AreaBoundaryLine>();
            var legends = new List<LegendComponent>();

            manager.InitializeLayerComponents(project.Document.PathName, lines, legends, project.Document, plan);

            var drawn = new FilteredElementCollector(project.Document, plan.Id).OfClass(typeof(DetailCurve)).Cast<DetailCurve>().Select(c => Mm(c.GeometryCurve)).OrderBy(s => s, System.StringComparer.Ordinal).ToArray();
            Assert.Equal(new[] { "-100,0--100,4000", "0,4100-6000,4100", "6000,-100-0,-100", "6100,4000-6100,0" }.OrderBy(s => s, System.StringComparer.Ordinal), drawn);
            Assert.Equal(3, Assert.Single(lines).IndexNumber);
            Assert.Equal(made.UniqueId, Assert.Single(legends).UniqueId.ToString());
            Assert.Equal(made.UniqueId, Assert.Single(project.Models.GetCurrentLegendComponents(project.Document)).UniqueId.ToString());
        }
    }
}
