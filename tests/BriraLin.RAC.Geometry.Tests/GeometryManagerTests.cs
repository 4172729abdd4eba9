/*
 * Maps components of the model by mark and component type and reads their geometry from the
 * model's geometry manager. It checks a wall's height, volume and faces sorted by side, a slab's
 * bottom and side faces, and a stair whose solid comes from its run. Results come back in internal
 * units and are divided by Mm to compare in millimetres. A last test orders two slabs with
 * ElevationPriorityJudger.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.CalculateEngine.PriorityJudgers;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry.Core.BanGeometries;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RAC.Geometry.PriorityJudger;
using BriraLin.RvtWrapper.Core.DB;
using Xunit;

namespace BriraLin.RAC.Geometry.Tests
{
    /// <summary>
    /// The geometry manager's geometries of components of the project model over a stand-in model: a wall W1 6000 long
    /// along X, 200 thick, from level 1F (600) to 2F (3600); slabs F1 and F2 (6000 x 4000, 200 thick) under 1F and 2F; a
    /// stair LT-1 drawn as a family of no solid of its own, its run TD-1 (of a stair 1500 high in 9 risers) 8 treads of
    /// 280 along X, 1200 wide.
    /// </summary>
    public class GeometryManagerTests : IDisposable
    {
        /// <summary>
        /// Internal length per millimetre. Dividing by it once turns lengths back into mm; volumes
        /// are divided three times.
        /// </summary>
        private const double Mm = StandInModel.Mm;

        /// <summary>
        /// xUnit builds a new test class instance per test, so each test gets its own model,
        /// released in Dispose.
        /// </summary>
        private readonly StandInModel _model = new StandInModel(@"<model title='Geometry' units='mm'>
  <level id='L1' name='1F' elevation='600'/>
  <level id='L2' name='2F' elevation='3600'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <floorType id='BT' name='板 200' thickness='200'/>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0' mark='W1'/>
  <floor id='F1' type='BT' level='L1' mark='F1'><loop>0,10000 6000,10000 6000,14000 0,14000</loop></floor>
  <floor id='F2' type='BT' level='L2' mark='F2'><loop>0,10000 6000,10000 6000,14000 0,14000</loop></floor>
  <family name='楼梯' category='OST_Stairs'><symbol id='LS' name='楼梯'/></family>
  <column id='LT' type='LS' level='L1' at='0,20000' mark='LT-1'/>
  <stairs id='S1' level='L1' height='1500' risers='9'>
    <run start='0,20000' end='2240,20000' width='1200' base='0' top='1500' mark='TD-1'/>
  </stairs>
</model>");

        public void Dispose()
        {
            _model.Dispose();
        }

        private IQiangGeometry WallGeometry()
        {
            // Maps W1 by mark to a wall component and asks the manager for its geometry. The cast
            // throws if the manager returns another geometry kind.
            return (IQiangGeometry)_model.Geometries.GetGeometry(_model.Map("W1", ComponentType.Qiang));
        }

        [Fact]
        public void WallSolidIsBuiltFromItsLocationLineWidthAndHeight()
        {
            var geometry = WallGeometry();

            // Hd is the height between the levels: 3600 − 600 = 3000.
            Assert.Equal(3000.0, geometry.Hd / Mm, 6);
            Assert.Equal(6000.0 * 200.0 * 3000.0, geometry.GetOriginalSolid().Volume / Mm / Mm / Mm, 3);
        }

        [Fact]
        public void WallFacesAreSortedIntoSidesTopBottomAndEnds()
        {
            var geometry = WallGeometry();

            // W1 runs along +X from 0 to 6000, so its sides face +Y and −Y. Its ends sit at x 0
            // and x 6000, and its top and bottom at the two level elevations.
            Assert.True(geometry.IsLeftOutside);
            Assert.Equal(1.0, ((IPlanarFace)geometry.LeftSideFaces.Single()).Normal.Y, 9);
            Assert.Equal(-1.0, ((IPlanarFace)geometry.RightSideFaces.Single()).Normal.Y, 9);
            Assert.Equal(3600.0, ((IPlanarFace)geometry.TopFaces.Single()).Origin.Z / Mm, 6);
            Assert.Equal(600.0, ((IPlanarFace)geometry.BottomFaces.Single()).Origin.Z / Mm, 6);
            Assert.Equal(0.0, ((IPlanarFace)geometry.StartTipFaces.Single()).Origin.X / Mm, 6);
            Assert.Equal(6000.0, ((IPlanarFace)geometry.EndTipFaces.Single()).Origin.X / Mm, 6);
        }

        [Fact]
        public void SlabBottomFaceIsTheFaceFacingDown()
        {
            var geometry = (IBaseBanGeometry)_model.Geometries.GetGeometry(_model.Map("F1", ComponentType.Ban));

            var bottom = (IPlanarFace)geometry.BottomFaces.Single();
            Assert.Equal(-1.0, bottom.Normal.Z, 9);
            // F1 hangs under 1F: 600 − 200 = 400.
            Assert.Equal(400.0, bottom.Origin.Z / Mm, 6);
            // A rectangular slab has four side faces.
            Assert.Equal(4, geometry.SideFaces.Count);
            Assert.Equal(200.0, geometry.Hd / Mm, 6);
            Assert.True(geometry.IsFlat);
        }

        [Fact]
        public void StairSolidJoinsItsRunsWhenItsElementHasNoSolid()
        {
            var stair = _model.Map("LT-1", ComponentType.LouTi);
            // Setting ParentId ties the run to the stair, whose element has no solid, so the
            // stair's solid is built from this run. The run gives 2240 / 280 = 8 treads, each 1200
            // × 280 in plan, with risers of 1500 / 9 ≈ 166.7; step heights of 1 to 8 risers add up
            // to 36 risers.
            _model.Map("TD-1", ComponentType.TiDuan).ParentId = stair.Id;

            // The n-th of the 8 steps is n risers high.
            Assert.Equal(1200.0 * 280.0 * (1500.0 / 9) * 36, _model.Geometries.GetGeometry(stair).GetOriginalSolid().Volume / Mm / Mm / Mm, 3);
        }

        [Fact]
        public void ElevationJudgerPutsTheHigherComponentFirst()
        {
            var lower = _model.Map("F1", ComponentType.Ban);
            var upper = _model.Map("F2", ComponentType.Ban);
            var judger = new ElevationPriorityJudger();
            // The judger is created with new, so its imports are filled here before Judge is
            // called.
            MefContainer.Container.SatisfyImportsOnce(judger);

            Assert.Equal(PriorityEnum.Elevation, judger.Priority);
            // Judge returns 1 when its first argument is higher, −1 when it is lower, and 0 for
            // the same component.
            Assert.Equal(1, judger.Judge(upper, lower));
            Assert.Equal(-1, judger.Judge(lower, upper));
            Assert.Equal(0, judger.Judge(lower, lower));
        }
    }
}
