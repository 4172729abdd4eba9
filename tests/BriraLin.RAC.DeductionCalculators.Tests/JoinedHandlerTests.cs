using System;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using Xunit;

namespace BriraLin.RAC.DeductionCalculators.Tests
{
    /// <summary>
    /// The handlers of the ceiling finish, wall face, skirting, groove and stair families as the engine
    /// asks for them, on a stand-in model whose components meet each other as the model's intersection
    /// manager finds them. Quantities in mm² and mm³.
    /// </summary>
    [Collection("MefContainer")]
    public class JoinedHandlerTests : HandlerModel
    {
        // A wall W1 6000 long (x 0..6000 at y 1000), 200 thick, 3000 high, with a 900 x 2100 door at x 3000;
        // a skirting S1 150 high, 20 thick, on W1's face (y 1085..1105); a ceiling finish F2 20 thick under
        // level 2 (z 2980..3000) over x 0..6000, y 0..2000; a beam B1 (250 x 500) on W1's top and a landing
        // F3 (120 thick) over both; two wall faces H1 (hole width 500) and H2 (KW_KC_CEZBHJ 200) on W2.
        private const string Model = @"<model title='Joined' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wallType id='ST' name='踢脚 20' width='20'/>
  <floorType id='FT' name='吊顶 20' thickness='20'/>
  <floorType id='LT' name='平台 120' thickness='120'/>
  <family name='单扇门' category='OST_Doors'>
    <symbol id='D' name='900x2100'><param name='宽度' value='900' type='length'/><param name='高度' value='2100' type='length'/></symbol>
  </family>
  <family name='混凝土-矩形梁' category='OST_StructuralFraming'>
    <symbol id='B' name='250x500'><param name='b' value='250' type='length'/><param name='h' value='500' type='length'/></symbol>
  </family>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,1000' end='6000,1000' mark='W1'/>
  <door id='D1' type='D' host='W1' level='L1' at='3000,1000' sill='0' mark='D1'/>
  <wall id='S1' type='ST' level='L1' height='150' start='0,1095' end='6000,1095' mark='S1'/>
  <floor id='F2' type='FT' level='L2' mark='F2'><loop>0,0 6000,0 6000,2000 0,2000</loop></floor>
  <beam id='B1' type='B' level='L2' start='0,1000' end='6000,1000' mark='B1'/>
  <floor id='F3' type='LT' level='L2' mark='F3'><loop>0,0 6000,0 6000,2000 0,2000</loop></floor>
  <wall id='W2' type='WT' level='L1' topLevel='L2' start='0,5000' end='4000,5000' mark='H1'>
    <param name='HoleWidth' value='500' type='double'/>
  </wall>
  <wall id='W3' type='WT' level='L1' topLevel='L2' start='1000,5000' end='3000,5000' mark='H2'>
    <param name='KW_KC_CEZBHJ' value='200' type='double'/>
  </wall>
</model>";

        public JoinedHandlerTests() : base(Model)
        {
        }

        [Fact]
        public void GrooveLosesTheLowDoorsOfTheModel()
        {
            var groove = Map("W1", ComponentType.GouCao);
            Map("D1", ComponentType.Men);

            var result = Calculate(ComponentType.GouCao, "TKNQV", groove, 6000.0 * 200.0 * 3000.0);

            // The door sits on the floor (no base offset, under 570 mm): its opening comes off (the stand-in
            // cuts it 0.001 ft deeper than the wall's 200 mm).
            Assert.Equal(6000.0 * 200.0 * 3000.0 - 900.0 * (200.0 + 0.3048) * 2100.0, result.Value, 0);
        }

        [Fact]
        public void SkirtingLosesTheDoorWidthByItsHeight()
        {
            var skirting = Map("S1", ComponentType.QiangQun);
            Map("W1", ComponentType.Qiang);
            Map("D1", ComponentType.Men);

            var result = Calculate(ComponentType.QiangQun, "KNQBKJCBS", skirting, 6000.0 * 150.0);

            Assert.Equal(6000.0 * 150.0 - 900.0 * 150.0, result.Value, 0);
        }

        [Fact]
        public void CeilingFinishLosesTheWallsItMeets()
        {
            var ceiling = Map("F2", ComponentType.TianPeng);
            Map("W1", ComponentType.Qiang);

            var result = Calculate(ComponentType.TianPeng, "MMAIZHS1", ceiling, 6000.0 * 2000.0);

            // The wall (kind 25) stands 200 thick under the whole 6000 of the finish.
            Assert.Equal(6000.0 * 2000.0 - 6000.0 * 200.0, result.Value, 0);
            Assert.Equal(6000.0 * 200.0, (double)result["MMAIZHS1"], 0);
        }

        [Fact]
        public void WallFaceTakesTheHoleWidthByItsSideToItsInnerSide()
        {
            var face = Map("H1", ComponentType.QiangMian);
            Map("H2", ComponentType.QiangMian);

            var result = Calculate(ComponentType.QiangMian, "KWWFKJCBS", face, 4000.0 * 3000.0);

            // 200 mm beside a 500 mm wide hole: 0.1 m² to the inner side, the face itself as it was.
            Assert.Equal(200.0 * 500.0 * 0.001 * 0.001, (double)result["DEDUCT_WALLINNERSIDEAREA"], 9);
            Assert.Equal(4000.0 * 3000.0, result.Value);
        }

        [Fact]
        public void StairBeamIsSupportedAlongTheWallUnderIt()
        {
            var landing = Map("F3", ComponentType.LouTi);
            Map("W1", ComponentType.Qiang);
            Map("B1", ComponentType.Liang);

            var result = Calculate(ComponentType.LouTi, "SBLTS", landing, 6000.0 * 2000.0 * 120.0);

            // The beam sits on the wall over the wall's whole 6000 mm: 6 m of support.
            var beam = result.ModelAnalyses.Single(a => a.ModelInstance.ParentModel.ComponentType == ComponentType.Liang);
            Assert.Equal(new[] { "6" }, beam.DerivedDatas["梁托扣长度"]);
        }
    }
}
