using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;
using BriraLin.RvtWrapper.Core.DB;
using Xunit;

namespace BriraLin.RAC.InitializationCalculators.Tests
{
    public class DoorWindowGeometryTests : System.IDisposable
    {
        // M-1: a 900 x 2100 door from the floor in W-1 (200 thick, 3000 high, along X);
        // C-1: a 1500 x 1500 window 900 above the floor in W-2 (along Y).
        private readonly WallModel _model = new WallModel("door.xml");

        public void Dispose()
        {
            _model.Dispose();
        }

        // The geometry is in the wrappers' internal units (feet).
        private const double CubicMillimetre = 1.0 / (304.8 * 304.8 * 304.8);

        private IMenChuangGeometry Geometry(string mark, ComponentType type)
        {
            var instance = _model.Component(mark, type);
            return MefContainer.Container.GetExportedValue<IGeometryManager>().GetGeometry(instance) as IMenChuangGeometry;
        }

        private static XYZ[] Normals(IMenChuangGeometry geometry)
        {
            return geometry.GetHoleFaces().Select(f => ((IPlanarFace)f).Normal).ToArray();
        }

        [Fact]
        public void ADoorsHoleGoesThroughItsWall()
        {
            var door = Geometry("M-1", ComponentType.Men);

            var hole = door.GetHoleSolids().Single();
            Assert.Equal(900.0 * 200.0 * 2100.0 * CubicMillimetre, hole.Volume, 6);
            // The jambs and the head; the door stands on the wall's foot, so no sill face.
            Assert.Equal(3, door.GetHoleSideFaces().Count);
            // The wall's faces the hole is opened in: on both sides (normals -Y and +Y).
            Assert.Equal(new[] { -1.0, 1.0 }, Normals(door).Select(n => n.Y).Distinct().OrderBy(y => y));
        }

        [Fact]
        public void AWindowsHoleHasFourRevealsInAWallAlongY()
        {
            var window = Geometry("C-1", ComponentType.Chuang);

            Assert.Equal(1500.0 * 200.0 * 1500.0 * CubicMillimetre, window.GetHoleSolids().Single().Volume, 6);
            Assert.Equal(4, window.GetHoleSideFaces().Count);
            Assert.Equal(new[] { -1.0, 1.0 }, Normals(window).Select(n => n.X).Distinct().OrderBy(x => x));
        }
    }
}
