using System;
using BriraLin.RAC.Core.DB.Component.Types;
using Xunit;

namespace BriraLin.RAC.DeductionCalculators.Tests
{
    /// <summary>
    /// The handlers of the floor finish, other face and skirting families as the engine asks for them, on a
    /// stand-in model. Quantities in mm².
    /// </summary>
    [Collection("MefContainer")]
    public class FinishHandlerTests : HandlerModel
    {
        // A floor finish F1 20 thick on level 1 (z 0..20) over x 0..6000, y 0..2000; a wall W1 6000 long
        // (x 0..6000 at y 1000), 200 thick, 3000 high, standing through it and carrying the join value MMK-BD-TD.
        // A slab F2 120 thick under level 2 (z 2880..3000) over x 0..6000, y 8000..12000, a room R1 under it 3000
        // high, and an other face Q1 20 thick (y 7990..8010) from level 1 to level 2 across the slab's side at y 8000.
        // A skirting S1 100 thick, 1200 high (y 19950..20050), a paint reference T1 (kind TL) 20 thick in its face
        // (y 20030..20050) and a 400 x 400 column C1 through both at x 3000.
        private const string Model = @"<model title='Finishes' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <floorType id='FT' name='地面 20' thickness='20'/>
  <floor id='F1' type='FT' level='L1' offset='20' mark='F1'><loop>0,0 6000,0 6000,2000 0,2000</loop></floor>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,1000' end='6000,1000' mark='W1'>
    <param name='MMK-BD-TD' value='1' type='int'/>
  </wall>
  <floorType id='ST' name='楼板 120' thickness='120'/>
  <wallType id='QT' name='饰面 20' width='20'/>
  <floor id='F2' type='ST' level='L2' mark='F2'><loop>0,8000 6000,8000 6000,12000 0,12000</loop></floor>
  <wall id='Q1' type='QT' level='L1' topLevel='L2' start='0,8000' end='6000,8000' mark='Q1'/>
  <room id='R1' level='L1' name='客厅' number='101' height='3000' mark='R1'><loop>0,8000 6000,8000 6000,12000 0,12000</loop></room>
  <wallType id='SK' name='墙裙 100' width='100'/>
  <wallType id='TL' name='TL 涂料 20' width='20'/>
  <family name='混凝土-矩形-柱' category='OST_StructuralColumns'>
    <symbol id='C4' name='400x400'><param name='b' value='400' type='length'/><param name='h' value='400' type='length'/></symbol>
  </family>
  <wall id='S1' type='SK' level='L1' height='1200' start='0,20000' end='6000,20000' mark='S1'/>
  <wall id='T1' type='TL' level='L1' height='1200' start='0,20040' end='6000,20040' mark='T1'/>
  <column id='C1' type='C4' level='L1' topLevel='L2' at='3000,20000' mark='C1'/>
</model>";

        public FinishHandlerTests() : base(Model)
        {
        }

        [Fact]
        public void FloorFinishLosesTheWallStandingOnIt()
        {
            var finish = Map("F1", ComponentType.DiMian);
            Map("W1", ComponentType.Qiang);

            var result = Calculate(ComponentType.DiMian, "MMKBDV", finish, 6000.0 * 2000.0);

            // The wall joined with MMK-BD-TD takes its 6000 x 200 footprint off the finish.
            Assert.Equal(6000.0 * 2000.0 - 6000.0 * 200.0, result.Value, 0);
        }

        [Fact]
        public void OtherFaceMetByASlabSideTakesTheRoomHeightAsItsRegion()
        {
            var face = Map("Q1", ComponentType.QiTaMian);
            Map("F2", ComponentType.Ban);
            Map("R1", ComponentType.FangJian);

            var result = Calculate(ComponentType.QiTaMian, "KWOFKBTCB", face, 6000.0 * 3000.0);

            // The slab's outer side at y 8000 crosses the face: the face's region met is the room's height
            // (level 2 less level 1); the face's own area stays. The slab's side goes to the piece made for
            // the hit, not to the face's own faces.
            Assert.Equal(3000.0 - 0.0, Convert.ToDouble(face.Attributes["IntersectedRegion"]), 6);
            Assert.Equal(6000.0 * 3000.0, result.Value);
            Assert.Empty(face.SurfacePolylineDic);
        }

        [Fact]
        public void SkirtingLosesTheColumnPartInItsPaintReference()
        {
            var skirting = Map("S1", ComponentType.QiangQun);
            Map("T1", ComponentType.QiangMian);
            Map("C1", ComponentType.Zhu);

            var result = Calculate(ComponentType.QiangQun, "MNQBTLSZ", skirting, 6000.0 * 100.0 * 1200.0);

            // The column meets the skirting's part in the reference; the reference cuts from it 400 x 20 x 1200.
            Assert.Equal(6000.0 * 100.0 * 1200.0 - 400.0 * 20.0 * 1200.0, result.Value, 0);
        }
    }
}
