using BriraLin.RAC.Core.DB.Component.Types;
using Xunit;

namespace BriraLin.RAC.DeductionCalculators.Tests
{
    /// <summary>
    /// The wall-face finish (墙面) handlers as the engine asks for them, on a stand-in model whose
    /// components meet each other as the model's intersection manager finds them.
    /// </summary>
    [Collection("MefContainer")]
    public class QiangMianDeductionTests : HandlerModel
    {
        // A wall face F1 20 thick (y 1100..1120), 6000 long, 3000 high; a wall W1 200 thick under it
        // (y 900..1100) along its whole length and a wall W2 200 thick standing against it at x 3000
        // (y 1120..4000).
        private const string Model = @"<model title='WallFaces' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wallType id='FT' name='墙面 20' width='20'/>
  <wall id='F1' type='FT' level='L1' topLevel='L2' start='0,1110' end='6000,1110' mark='F1'/>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,1000' end='6000,1000' mark='W1'/>
  <wall id='W2' type='WT' level='L1' topLevel='L2' start='3000,1120' end='3000,4000' mark='W2'/>
</model>";

        public QiangMianDeductionTests() : base(Model)
        {
        }

        [Fact]
        public void FaceMetByTwoWallsIsCalculated()
        {
            var face = Map("F1", ComponentType.QiangMian);
            Map("W1", ComponentType.Qiang);
            Map("W2", ComponentType.Qiang);

            var result = Calculate(ComponentType.QIANGMIANWF, "KWWFKBTCB", face, 6000.0 * 3000.0);

            // Both walls are of a kind the finish takes nothing off for: the face stays whole.
            Assert.Equal(6000.0 * 3000.0, result.Value);
        }

        [Fact]
        public void FaceMetByTwoWallsLosesItsOwnSideOnce()
        {
            var face = Map("F1", ComponentType.QiangMian);
            Map("W1", ComponentType.Qiang);
            Map("W2", ComponentType.Qiang);

            Calculate(ComponentType.MRRNMC, "WFEBLBSC", face, 6000.0 * 3000.0);

            // Two walls meet the face; its own side is prepared for the deduction once.
            Assert.Single(face.DeductInstances);
        }
    }
}
