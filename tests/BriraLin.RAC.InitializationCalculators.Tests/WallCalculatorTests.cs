using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;
using Xunit;

namespace BriraLin.RAC.InitializationCalculators.Tests
{
    public class WallCalculatorTests : System.IDisposable
    {
        // W-1: a wall 6000 mm long along X, 200 mm thick, from level 1F (0) to 2F (3000).
        private readonly WallModel _model = new WallModel("wall.xml");

        public void Dispose()
        {
            _model.Dispose();
        }

        [Fact]
        public void WallStartFaceAreaIsItsEndFaceInSquareMillimetres()
        {
            var options = new CalculatorOptions { ModelInstance = _model.Component("W-1", ComponentType.Qiang) };

            var result = _model.Factory.GetProduct(ComponentType.Qiang, "Sq").Calculate(options);

            Assert.Equal(200.0 * 3000.0, result.Value, 3);
            Assert.Equal(-1.0, ((IPlanarFace)options.OriginalFaces.Single()).Normal.X, 9);
        }

        [Fact]
        public void WallLengthIsItsCentreLineInMillimetres()
        {
            // The engine asks for a calculator by its class name.
            var calculator = _model.Factory.New("BriraLin.RAC.InitializationCalculators.QiangCalculators.QiangLCalculator");

            var result = calculator.Calculate(new CalculatorOptions { ModelInstance = _model.Component("W-1", ComponentType.Qiang) });

            Assert.Equal(6000.0, result.Value, 6);
        }

        [Fact]
        public void WallAverageHeightIsItsSideAreaOverItsLength()
        {
            var result = _model.Factory.GetProduct(ComponentType.Qiang, "PJG").Calculate(new CalculatorOptions { ModelInstance = _model.Component("W-1", ComponentType.Qiang) });

            Assert.Equal(3000.0, result.Value, 6);
        }

        [Fact]
        public void WallFaceWithASolidTakesItsVolume()
        {
            // The wall-face calculators export under QianBi, which is QiangMian.
            var face = _model.Component("W-1", ComponentType.QiangMian);

            var result = _model.Factory.GetProduct(ComponentType.QiangMian, "LQm").Calculate(new CalculatorOptions { ModelInstance = face });

            Assert.Equal(6000.0 * 200.0 * 3000.0 / (304.8 * 304.8 * 304.8), result.Value, 6);
        }

        [Theory]
        [InlineData("CS")]
        [InlineData("HM")]
        public void WallWithoutTheSlabThicknessPropertyGivesAnEmptyDepthAndHeight(string code)
        {
            // The software data lists no SlDhd property for a wall: the lookup answers null, and the
            // calculator leaves its result empty instead of failing.
            var result = _model.Factory.GetProduct(ComponentType.Qiang, code).Calculate(new CalculatorOptions { ModelInstance = _model.Component("W-1", ComponentType.Qiang) });

            Assert.Equal(0.0, result.Value, 6);
        }

        [Theory]
        [InlineData("PJXC", "Wall", ComponentType.WuMianZhuangShi)]
        [InlineData("FSXC", "Wall", ComponentType.WuMianZhuangShi)]
        [InlineData("NJXC", "Wall", ComponentType.WuMianZhuangShi)]
        [InlineData("BWV", "Room", ComponentType.NeiFangMianZhuangShi)]
        public void RoofFinishWithAMinimumFactorKeepsItsMeasuresWithoutAnArea(string code, string factor, ComponentType type)
        {
            // The factors name a component to take a minimum area from; the result holds no area to
            // compare, so it keeps its volume and length and gets no area.
            var finish = _model.Component("W-1", type);
            var options = new CalculatorOptions { ModelInstance = finish };
            options.FactorDictionary[factor] = finish.ComponentDefine;

            var result = _model.Factory.GetProduct(ComponentType.WuMianZhuangShi, code).Calculate(options);

            Assert.Equal(new[] { "Volume", "ChangDu" }, result.PropertyValues.Keys);
        }
    }
}
