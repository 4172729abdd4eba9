using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.CalculateEngine.PriorityJudgers;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry.Core.BanGeometries;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RAC.Geometry.Geometry;
using BriraLin.RAC.Geometry.PriorityJudger;
using BriraLin.RvtWrapper.Core.DB;
using Moq;
using Xunit;

namespace BriraLin.RAC.Geometry.Tests
{
    public class GeometryManagerTests
    {
        private readonly GeometryDoubles _doubles = new GeometryDoubles();
        private readonly GeometryManager _manager = new GeometryManager();

        /// <summary>
        /// A basic wall 10 long along X, 0.5 thick, 3 high, its exterior towards +Y, on a level at Z 2.
        /// </summary>
        private IQiangGeometry WallGeometry()
        {
            var level = new Mock<ILevel>();
            level.Setup(l => l.Elevation).Returns(2.0);
            var levelId = new Mock<IElementId>();
            levelId.Setup(i => i.IntegerValue).Returns(100);
            _doubles.Document.Setup(d => d.GetElement(levelId.Object)).Returns(level.Object);

            var wall = GeometryDoubles.ElementOf<IWall>(GeometryDoubles.Box(new XYZ(0, -0.25, 2), new XYZ(10, 0.25, 5)));
            var location = new Mock<ILocationCurve>();
            location.Setup(l => l.Curve).Returns(GeometryDoubles.Line(new XYZ(0, 0, 2), new XYZ(10, 0, 2)));
            wall.Setup(w => w.Location).Returns(location.Object);
            wall.Setup(w => w.Orientation).Returns(new XYZ(0, 1, 0));
            wall.Setup(w => w.Width).Returns(0.5);
            wall.Setup(w => w.LevelId).Returns(levelId.Object);
            var wallType = new Mock<IWallType>();
            wallType.Setup(t => t.Kind).Returns(WallKind.Basic);
            wall.Setup(w => w.WallType).Returns(wallType.Object);
            var baseOffset = new Mock<IParameter>();
            baseOffset.Setup(p => p.AsDouble()).Returns(0.0);
            wall.Setup(w => w.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET)).Returns(baseOffset.Object);

            var instance = _doubles.AddInstance(ComponentType.Qiang, wall.As<IElement>());
            return (IQiangGeometry)_manager.GetGeometry(instance);
        }

        [Fact]
        public void WallSolidIsBuiltFromItsLocationLineWidthAndHeight()
        {
            var geometry = WallGeometry();

            Assert.Equal(3.0, geometry.Hd, 9);
            Assert.Equal(10 * 0.5 * 3, geometry.GetOriginalSolid().Volume, 9);
        }

        [Fact]
        public void WallFacesAreSortedIntoSidesTopBottomAndEnds()
        {
            var geometry = WallGeometry();

            Assert.True(geometry.IsLeftOutside);
            Assert.Equal(1.0, ((IPlanarFace)geometry.LeftSideFaces.Single()).Normal.Y);
            Assert.Equal(-1.0, ((IPlanarFace)geometry.RightSideFaces.Single()).Normal.Y);
            Assert.Equal(5.0, ((IPlanarFace)geometry.TopFaces.Single()).Origin.Z, 9);
            Assert.Equal(2.0, ((IPlanarFace)geometry.BottomFaces.Single()).Origin.Z, 9);
            Assert.Equal(0.0, ((IPlanarFace)geometry.StartTipFaces.Single()).Origin.X, 9);
            Assert.Equal(10.0, ((IPlanarFace)geometry.EndTipFaces.Single()).Origin.X, 9);
        }

        [Fact]
        public void SlabBottomFaceIsTheFaceFacingDown()
        {
            var slab = GeometryDoubles.ElementOf<IFloor>(GeometryDoubles.Box(new XYZ(0, 0, 2.8), new XYZ(6, 4, 3)));
            var instance = _doubles.AddInstance(ComponentType.Ban, slab.As<IElement>());

            var geometry = (IBaseBanGeometry)_manager.GetGeometry(instance);

            var bottom = (IPlanarFace)geometry.BottomFaces.Single();
            Assert.Equal(-1.0, bottom.Normal.Z);
            Assert.Equal(2.8, bottom.Origin.Z, 9);
            Assert.Equal(4, geometry.SideFaces.Count);
            Assert.Equal(0.2, geometry.Hd, 9);
            Assert.True(geometry.IsFlat);
        }

        [Fact]
        public void StairSolidJoinsItsRunsWhenItsElementHasNoSolid()
        {
            var stair = _doubles.AddInstance(ComponentType.LouTi, new Mock<IElement>());
            var run = _doubles.AddInstance(ComponentType.TiDuan, GeometryDoubles.ElementOf<IElement>(GeometryDoubles.Box(new XYZ(0, 0, 0), new XYZ(4, 1.2, 1.5))));
            run.ParentId = stair.Id;

            Assert.Equal(4 * 1.2 * 1.5, _manager.GetGeometry(stair).GetOriginalSolid().Volume, 9);
        }

        [Fact]
        public void ElevationJudgerPutsTheHigherComponentFirst()
        {
            var lower = _doubles.AddInstance(ComponentType.Ban, GeometryDoubles.ElementOf<IFloor>(GeometryDoubles.Box(new XYZ(0, 0, 2.8), new XYZ(6, 4, 3))).As<IElement>());
            var upper = _doubles.AddInstance(ComponentType.Ban, GeometryDoubles.ElementOf<IFloor>(GeometryDoubles.Box(new XYZ(0, 0, 5.8), new XYZ(6, 4, 6))).As<IElement>());
            var container = BriraLin.Framework.MefContainer.Container;
            container.ComposeExportedValue<IGeometryManager>(_manager);
            var judger = new ElevationPriorityJudger();
            container.SatisfyImportsOnce(judger);

            Assert.Equal(PriorityEnum.Elevation, judger.Priority);
            Assert.Equal(1, judger.Judge(upper, lower));
            Assert.Equal(-1, judger.Judge(lower, upper));
            Assert.Equal(0, judger.Judge(lower, lower));
        }
    }
}
