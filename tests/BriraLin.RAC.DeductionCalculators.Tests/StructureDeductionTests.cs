using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.DeductionCalculators.LiangCalculators;
using BriraLin.RAC.DeductionCalculators.QiangCalculators;
using Xunit;

namespace BriraLin.RAC.DeductionCalculators.Tests
{
    /// <summary>
    /// The handlers of the strip foundation and lintel families as the engine asks for them, on a
    /// stand-in model. Quantities in mm³.
    /// </summary>
    [Collection("MefContainer")]
    public class StructureDeductionTests : HandlerModel
    {
        // A strip foundation T1 (a wall of the type "条基 600", whose name has no "*") 6000 long,
        // 600 wide, 500 high; a lintel L1 (250 x 200) 2000 long over an opening, and a beam B2 of
        // the same section overlapping its second half; a wall W4 under L1 with a 1500 x 1500
        // window N2 whose top 200 mm L1 takes; a ring beam Q1 (250 x 120) 4000 long whose second
        // half a 120 mm slab F1 covers.
        private const string Model = @"<model title='Structure' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='TJ' name='条基 600' width='600'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <floorType id='FT' name='楼板 120' thickness='120'/>
  <family name='混凝土-矩形梁' category='OST_StructuralFraming'>
    <symbol id='B' name='250x200'><param name='b' value='250' type='length'/><param name='h' value='200' type='length'/></symbol>
    <symbol id='BQ' name='250x120'><param name='b' value='250' type='length'/><param name='h' value='120' type='length'/></symbol>
  </family>
  <family name='推拉窗' category='OST_Windows'>
    <symbol id='N' name='1500x1500'><param name='宽度' value='1500' type='length'/><param name='高度' value='1500' type='length'/></symbol>
  </family>
  <wall id='T1' type='TJ' level='L1' height='500' start='0,0' end='6000,0' mark='T1'/>
  <beam id='L1' type='B' level='L2' start='0,3000' end='2000,3000' mark='L1'/>
  <beam id='B2' type='B' level='L2' start='1000,3000' end='3000,3000' mark='B2'/>
  <wall id='W4' type='WT' level='L1' topLevel='L2' start='0,3000' end='2000,3000' mark='W4'/>
  <window id='N2' type='N' host='W4' level='L1' at='1000,3000' sill='1500' mark='N2'/>
  <beam id='Q1' type='BQ' level='L2' start='10000,0' end='14000,0' mark='Q1'/>
  <floor id='F1' type='FT' level='L2' offset='0' mark='F1'><loop>12000,-1000 16000,-1000 16000,1000 12000,1000</loop></floor>
</model>";

        public StructureDeductionTests() : base(Model)
        {
        }

        [Fact]
        public void LintelLosesABeamOverlappingItOnce()
        {
            var lintel = Map("L1", ComponentType.GUOLIANG_VISUAL);
            Map("B2", ComponentType.Liang);

            var result = Calculate(ComponentType.GUOLIANG_VISUAL, "SKNQV", lintel, 2000.0 * 250.0 * 200.0);

            // The edge beams and the beams are one kind here: B2's 1000 mm inside L1 comes off once.
            Assert.Equal(1000.0 * 250.0 * 200.0, result.Value, 0);
        }

        [Theory]
        [InlineData("VKZV")]
        [InlineData("VKDJV")]
        public void StripFoundationWhoseNameHasNoStarIsLeftWhole(string code)
        {
            var foundation = Map("T1", ComponentType.SHKJV);

            var result = Calculate(ComponentType.SHKJV, code, foundation, 6000.0 * 600.0 * 500.0);

            // Its name gives one key only: nothing is matched and nothing comes off.
            Assert.Equal(6000.0 * 600.0 * 500.0, result.Value);
        }

        [Theory]
        [InlineData("SKQLV")]
        [InlineData("SKNQV")]
        public void LintelWithNothingAroundItIsLeftWhole(string code)
        {
            var lintel = Map("L1", ComponentType.GUOLIANG_VISUAL);

            var result = Calculate(ComponentType.GUOLIANG_VISUAL, code, lintel, 2000.0 * 250.0 * 200.0);

            // No wall, column, beam or ceiling in the model: the lintel keeps its volume.
            Assert.Equal(2000.0 * 250.0 * 200.0, result.Value);
        }

        [Fact]
        public void LintelLosesAWindowOverlappingItOnce()
        {
            var lintel = Map("L1", ComponentType.GUOLIANG_VISUAL);
            Map("N2", ComponentType.Chuang);

            var result = Calculate(ComponentType.GUOLIANG_VISUAL, "SKTZV", lintel, 2000.0 * 250.0 * 200.0);

            // The window's 1500 x 200 (wall) x 200 inside L1 comes off once (the stand-in cuts it
            // 0.001 ft deeper than the wall's 200 mm).
            Assert.Equal(2000.0 * 250.0 * 200.0 - 1500.0 * (200.0 + 0.3048) * 200.0, result.Value, 0);
        }

        [Fact]
        public void RingBeamLosesTheSlabInsideItNotItself()
        {
            var beam = Map("Q1", ComponentType.RingBeam);
            var slab = Map("F1", ComponentType.Ban);
            var result = new InterResult();
            result.QuantityUnit.Volume = 4000.0 * 250.0 * 120.0;

            new Liang().DeductSlab(new CalculatorOptions { HostModelInstance = beam, DaleSuccessDeductCompoentInstances = slab }, result);

            // F1 covers Q1's second 2000 mm: that half comes off, not the whole beam.
            Assert.Equal(2000.0 * 250.0 * 120.0, result.QuantityUnit.Volume, 0);
        }

        [Fact]
        public void SmallColumnVolumeIsTakenFourTimesAsALargeOneIs()
        {
            var column = new ModelInstance { AnalysisStatus = new AnalysisStatus() };
            column.AnalysisStatus.SetResult("体积补充系数", new InterResult(0.0));
            column.AnalysisStatus.SetResult("模扳倾斜挠度附加面积", new InterResult(0.0));
            var result = new InterResult();
            result.QuantityUnit.Volume = 0.2;

            new Liang().Cgmb(new CalculatorOptions(column, null, new PropertyItem { Name = "柱子" }), result);

            // Below 0.25 as at 0.25 and above, the column's volume is taken four times: 0.8, not -0.4.
            Assert.Equal(0.8, result.QuantityUnit.Volume, 6);
        }

        [Fact]
        public void Nq1WallTglvCodeFindsItsCalculator()
        {
            var factory = MefContainer.Container.GetExportedValue<IDeductionCalculatorFactory>();

            // The wall's NQ1 codes are NQ1K and the quantity, as its siblings' (NQ1KTGV, NQ1KTZTV).
            Assert.IsType<QiangNq1KtglvCalculator>(factory.GetProduct(ComponentType.Q_NQ1, "NQ1KTGLV"));
        }

        private class Liang : LiangDeductionCalculator
        {
            public void Cgmb(CalculatorOptions options, InterResult result)
            {
                CgmbCalculator(0, options, result);
            }

            public void DeductSlab(CalculatorOptions options, InterResult result)
            {
                DeductBanHdSolid(options, result);
            }
        }
    }
}
