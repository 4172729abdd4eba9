using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using Xunit;

namespace BriraLin.RAC.DeductionCalculators.Tests
{
    /// <summary>
    /// The finish (装饰) deductions as the engine asks for them, on a stand-in model whose components
    /// meet each other as the model's intersection manager finds them. Quantities in mm².
    /// </summary>
    [Collection("MefContainer")]
    public class ZhuangShiDeductionTests : HandlerModel
    {
        // A wall W1 6000 long (x 0..6000 at y 1000), 200 thick, 3000 high, with a 900 x 2100 door D1 at
        // x 3000, and a skirt S1 150 high, 20 thick, on W1's face (y 1085..1105).
        private const string Model = @"<model title='ZhuangShi' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wallType id='ST' name='墙裙 20' width='20'/>
  <family name='单扇门' category='OST_Doors'>
    <symbol id='D' name='900x2100'><param name='宽度' value='900' type='length'/><param name='高度' value='2100' type='length'/></symbol>
  </family>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,1000' end='6000,1000' mark='W1'/>
  <door id='D1' type='D' host='W1' level='L1' at='3000,1000' sill='0' mark='D1'/>
  <wall id='S1' type='ST' level='L1' height='150' start='0,1095' end='6000,1095' mark='S1'/>
</model>";

        public ZhuangShiDeductionTests() : base(Model)
        {
        }

        [Fact]
        public void SkirtOpeningSideCountsTheDoorAreaOnceInThePhysicalQuantity()
        {
            var skirt = Map("S1", ComponentType.QiangQun);
            Map("D1", ComponentType.Men);

            var result = Calculate(ComponentType.MNQFK, "MWQFKZV", skirt, 6000.0 * 150.0);

            // No side projection given: the physical quantity is the one door's area, taken once.
            Assert.Equal(900.0 * 2100.0, result.ShiWuGongChengLiang, 0);
        }

        [Fact]
        public void SkirtOpeningElevationTakesTheDownwardOpeningWidthTimesTheSkirtHeight()
        {
            var skirt = Map("S1", ComponentType.QiangQun);
            var door = Map("D1", ComponentType.Men);
            door.AnalysisStatus = door.AnalysisStatus ?? new AnalysisStatus();
            door.AnalysisStatus.SetResult("QDKWidth", new InterResult(1000.0));
            door.AnalysisStatus.SetResult("DDKWidth", new InterResult(500.0));
            door.AnalysisStatus.SetResult("EOpenDownDirectlyWidth", new InterResult(200.0));
            door.AnalysisStatus.SetResult("EOpenDownDirectlyHeight", new InterResult(300.0));

            var result = Calculate(ComponentType.MNQFK, "MNQFKMCVE", skirt, 6000.0 * 150.0);

            // Each opening width times the skirt's height (150), plus the door's area once.
            Assert.Equal((1000.0 + 500.0 + 200.0) * 150.0 + 900.0 * 2100.0, result.ShiWuGongChengLiang, 0);
        }
    }
}
