using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Services;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Creators.Tests
{
    /// <summary>
    /// The exterior walls of a storey judged by its rooms (the exterior-wall window and the
    /// exterior-wall decoration use it): two rooms side by side in a 6000 x 4000 box split by a
    /// wall at 3000; a wall on 2F bounds nothing of 1F.
    /// </summary>
    public class ExteriorWallJudgeTests : IDisposable
    {
        private const string Model = @"<model title='Rooms' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wall id='S' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/>
  <wall id='E' type='WT' level='L1' topLevel='L2' start='6000,0' end='6000,4000'/>
  <wall id='N' type='WT' level='L1' topLevel='L2' start='6000,4000' end='0,4000'/>
  <wall id='W' type='WT' level='L1' topLevel='L2' start='0,4000' end='0,0'/>
  <wall id='M' type='WT' level='L1' topLevel='L2' start='3000,0' end='3000,4000'/>
  <wall id='U' type='WT' level='L2' start='0,0' end='6000,0' height='3000'/>
  <room level='L1' number='1'><loop>0,0 3000,0 3000,4000 0,4000</loop></room>
  <room level='L1' number='2'><loop>3000,0 6000,0 6000,4000 3000,4000</loop></room>
</model>";

        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        private readonly Document document;
        private readonly Layer layer;

        public ExteriorWallJudgeTests()
        {
            File.WriteAllText(path, Model);
            document = new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(path);
            Level level = new FilteredElementCollector(document).OfClass(typeof(Level)).Cast<Level>().Single(l => l.Name == "1F");
            layer = new Layer { Id = Guid.NewGuid(), Name = "1F", RvtId = level.Id.IntegerValue.ToString() };
        }

        public void Dispose() => File.Delete(path);

        private static string End(Wall wall)
        {
            var c = ((LocationCurve)wall.Location).Curve;
            XYZ a = c.GetEndPoint(0), b = c.GetEndPoint(1);
            return Math.Round(a.X * 304.8) + "," + Math.Round(a.Y * 304.8) + "-" + Math.Round(b.X * 304.8) + "," + Math.Round(b.Y * 304.8);
        }

        [Fact]
        public void WallsWithRoomsOnOneFaceAreExteriorAndTheWallBetweenRoomsIsNot()
        {
            var walls = ExteriorWallJudge.WallsOf(document, layer, null);
            Assert.Equal(5, walls.Count);

            Assert.True(ExteriorWallJudge.JudgeByRooms(document, layer, walls));

            Assert.Equal(new[] { "0,0-6000,0", "0,4000-0,0", "6000,0-6000,4000", "6000,4000-0,4000" },
                walls.Where(w => w.IsExterior).Select(w => End(w.Wall)).OrderBy(s => s).ToArray());
            var middle = walls.Single(w => End(w.Wall) == "3000,0-3000,4000");
            Assert.False(middle.IsExterior);
            Assert.Equal(2, middle.RoomCount);
            Assert.Equal(2, walls.Single(w => End(w.Wall) == "0,0-6000,0").RoomCount);
        }

        [Fact]
        public void AWallSetByHandKeepsItsSetting()
        {
            var walls = ExteriorWallJudge.WallsOf(document, layer, null);
            var middle = walls.Single(w => End(w.Wall) == "3000,0-3000,4000");
            middle.IsExterior = true;
            middle.ManualSet = true;

            ExteriorWallJudge.JudgeByRooms(document, layer, walls);

            Assert.True(middle.IsExterior);
        }

        [Fact]
        public void AStoreyWithoutRoomsIsNotJudged()
        {
            Level level2 = new FilteredElementCollector(document).OfClass(typeof(Level)).Cast<Level>().Single(l => l.Name == "2F");
            var upper = new Layer { Id = Guid.NewGuid(), Name = "2F", RvtId = level2.Id.IntegerValue.ToString() };
            var walls = ExteriorWallJudge.WallsOf(document, upper, null);

            Assert.Single(walls);
            Assert.False(ExteriorWallJudge.JudgeByRooms(document, upper, walls));
            Assert.False(walls[0].IsExterior);
        }
    }
}
