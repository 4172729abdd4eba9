using System;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry.Core.QiTaGeometries;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RAC.Geometry.Core.ZhuGeometries;
using BriraLin.RAC.Geometry.Core.ZhuangShiGeometries;
using BriraLin.RAC.Geometry.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using Xunit;

namespace BriraLin.RAC.Geometry.Tests
{
    /// <summary>
    /// The balcony, scaffold and ramp geometries as the geometry manager builds them for components of
    /// 009's project model over a stand-in document (lengths in the model's feet, checked in mm).
    /// </summary>
    public class JoinedGeometryTests : IDisposable
    {
        // A ramp R1 6000 x 2000, 120 thick, under level 2; a balcony Y1 (6000 x 1500, 200 thick) over a
        // slab F1 (6000 x 6000, 200 thick) and a beam B1 (250 x 500) running across it; a scaffold S1:
        // a room 6000 x 4000 whose 厚度 is 50. An L-shaped floor finish D1 (6000 x 1000 and 2500 x 2000), 20 thick; a wall W1 (200 thick) and two
        // 400 x 400 columns C1, C2 through it, meeting each other (x 2800..3200 and 3100..3500). A groove G1 cut from
        // a 400 x 400 piece of furniture 3000 high (left of the origin, as the groove's analysis reads). A building area
        // A3 of three sides (legs 6000 and 4000).
        private const string Model = @"<model title='Geometry' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <floorType id='RT' name='坡道 120' thickness='120'/>
  <floorType id='BT' name='板 200' thickness='200'/>
  <family name='混凝土-矩形梁' category='OST_StructuralFraming'>
    <symbol id='B' name='250x500'><param name='b' value='250' type='length'/><param name='h' value='500' type='length'/></symbol>
  </family>
  <floor id='R1' type='RT' level='L2' mark='R1'><loop>0,10000 6000,10000 6000,12000 0,12000</loop></floor>
  <floor id='Y1' type='BT' level='L2' mark='Y1'><loop>0,4000 6000,4000 6000,5500 0,5500</loop></floor>
  <floor id='F1' type='BT' level='L2' mark='F1'><loop>0,0 6000,0 6000,6000 0,6000</loop></floor>
  <beam id='B1' type='B' level='L2' start='3000,3000' end='3000,6000' mark='B1'/>
  <room id='S1' level='L1' name='脚手架' height='3000'><loop>0,20000 6000,20000 6000,24000 0,24000</loop>
    <param name='厚度' value='50' type='length'/>
  </room>
  <floorType id='DT' name='地面 20' thickness='20'/>
  <floor id='D1' type='DT' level='L1' offset='20' mark='D1'><loop>0,30000 6000,30000 6000,31000 2500,31000 2500,33000 0,33000</loop></floor>
  <wallType id='WT' name='墙 200' width='200'/>
  <family name='混凝土-矩形-柱' category='OST_StructuralColumns'>
    <symbol id='C4' name='400x400'><param name='b' value='400' type='length'/><param name='h' value='400' type='length'/></symbol>
  </family>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,40000' end='6000,40000' mark='W1'/>
  <column id='C1' type='C4' level='L1' topLevel='L2' at='3000,40000' mark='C1'/>
  <column id='C2' type='C4' level='L1' topLevel='L2' at='3300,40000' mark='C2'/>
  <family name='沟槽家具' category='OST_Furniture'>
    <symbol id='G4' name='400x400'><param name='b' value='400' type='length'/><param name='h' value='400' type='length'/><param name='高度' value='3000' type='length'/></symbol>
  </family>
  <column id='G1' type='G4' level='L1' at='-1000,50000' mark='G1'/>
  <area id='A3' level='L1' name='三角建筑面积'><loop>0,60000 6000,60000 0,64000</loop></area>
</model>";

        private const double Mm = StandInModel.Mm;

        private readonly StandInModel _model = new StandInModel(Model);
        private readonly GeometryManager _geometries = new GeometryManager();

        public void Dispose()
        {
            _model.Dispose();
        }

        private ModelInstance Map(string mark, ComponentType type)
        {
            return _model.Map(mark, type);
        }

        [Fact]
        public void RampSectionRunsAlongItsLengthAtItsTopAndBottom()
        {
            var ramp = (IPoDaoGeometry)_geometries.GetGeometry(Map("R1", ComponentType.PoDao));

            Assert.Equal(6000.0 * 2000.0, ramp.TopFaces.Single().Area / Mm / Mm, 3);
            Assert.Equal(6000.0, ramp.TopCurve.Length / Mm, 6);
            Assert.Equal(3000.0, ramp.TopCurve.GetEndPoint(0).Z / Mm, 6);
            Assert.Equal(120.0, (ramp.TopCurve.GetEndPoint(0).Z - ramp.BottomCurve.GetEndPoint(0).Z) / Mm, 6);
        }

        [Fact]
        public void BalconyIsMadeOfTheSlabAndBeamMeetingItsEdge()
        {
            var slab = Map("F1", ComponentType.Ban);
            var beam = Map("B1", ComponentType.Liang);
            var balcony = (IYangTaiGeometry)_geometries.GetGeometry(Map("Y1", ComponentType.YangTai));

            Assert.Equal(new[] { slab.Id, beam.Id }, balcony.Members.Select(m => m.Id));
        }

        [Fact]
        public void BalconySkipsAThinSlabAndStillFindsTheSlabAndBeamMeetingItsEdge()
        {
            // The ramp's 120 mm slab on the same level is too thin to belong to the balcony; it is passed over.
            Map("R1", ComponentType.Ban);
            var slab = Map("F1", ComponentType.Ban);
            var beam = Map("B1", ComponentType.Liang);
            var balcony = (IYangTaiGeometry)_geometries.GetGeometry(Map("Y1", ComponentType.YangTai));

            Assert.Equal(new[] { slab.Id, beam.Id }, balcony.Members.Select(m => m.Id));
        }

        [Fact]
        public void TriangularBuildingAreaTakesItsThreeSides()
        {
            var area = (IJianZhuMianJiGeometry)_geometries.GetGeometry(Map("三角建筑面积", ComponentType.JianZhuMianJi));

            Assert.Equal(3, area.Sides.Count);
            Assert.NotNull(area.OriginalAreaFaceSolid);
        }

        [Fact]
        public void ScaffoldIsItsOutlineThickenedByItsThickness()
        {
            var scaffold = (IJiaoShouJiaGeometry)_geometries.GetGeometry(Map("脚手架", ComponentType.JiaoShouJia));

            Assert.Equal(6000.0 * 4000.0 * 50.0, scaffold.GetOriginalSolid().Volume / Mm / Mm / Mm, 0);
        }

        [Fact]
        public void FloorFinishHasItsOutlineGroundAndRollEdgeStrips()
        {
            var floor = (IDiMianGeometry)_geometries.GetGeometry(Map("D1", ComponentType.DiMian));

            Assert.Equal(6, floor.SideCurves.Count);
            Assert.Equal(6000.0 * 1000.0 + 2500.0 * 2000.0, floor.GroundFace.Area / Mm / Mm, 3);
            // Two strips of 1 x 1 mm, 50 and 100 mm up, along the inner 2000 mm side nearest the floor's middle (at
            // x 2500, across from the side at x 0).
            Assert.Equal(2 * 2000.0 * 1.0 * 1.0, floor.JuanBianTempDeductSolid.Volume / Mm / Mm / Mm, 3);
        }

        [Fact]
        public void ColumnMeetingAnotherCutsAGrooveInTheWallOnBothSides()
        {
            var geometries = _model.Geometries;
            var wall = Map("W1", ComponentType.Qiang);
            var column = (IZhuGeometry)geometries.GetGeometry(Map("C1", ComponentType.Zhu));
            Map("C2", ComponentType.Zhu);

            var groove = column.GetZhuQiangIntersections().Single();
            groove.GetYiFuQiangSolid();

            // The other column has four sides: the groove reaches both sides of the wall, kept on the wall for the column.
            Assert.Equal(BulgeMetopeMode.BothSides, groove.BulgeMetopeMode);
            Assert.Equal(BulgeMetopeMode.BothSides, ((IQiangGeometry)geometries.GetGeometry(wall)).TrustedCaoDao[column.Zhu].Item3);
        }

        [Fact]
        public void GrooveOfFurnitureIsItsPartLevelledAtItsTop()
        {
            var groove = (IGouCaoGeometry)_geometries.GetGeometry(Map("G1", ComponentType.GouCao));

            var part = groove.SolidResults.Single();
            Assert.Equal(3000.0, (part.TopLevel - part.BottomLevel) / Mm, 6);
            // Cut at its top level the part keeps its six faces: 2 x 400 x 400 and 4 x 400 x 3000.
            var cut = part.ClipingFaceList.Single();
            Assert.Equal("Cutting", cut.Item1);
            Assert.Equal(2 * 400.0 * 400.0 + 4 * 400.0 * 3000.0, cut.Item2.Sum(f => f.Area) / Mm / Mm, 3);
        }
    }
}
