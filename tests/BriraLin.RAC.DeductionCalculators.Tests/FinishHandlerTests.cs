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
        private const string Model = @"<model title='Finishes' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <floorType id='FT' name='地面 20' thickness='20'/>
  <floor id='F1' type='FT' level='L1' offset='20' mark='F1'><loop>0,0 6000,0 6000,2000 0,2000</loop></floor>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,1000' end='6000,1000' mark='W1'>
    <param name='MMK-BD-TD' value='1' type='int'/>
  </wall>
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
    }
}
