using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using Moq;
using Xunit;

namespace BriraLin.RAC.InitializationCalculators.Tests
{
    public class WallCalculatorTests
    {
        // W-1: a wall 6000 mm long along X, 200 mm thick, from level 1F (0) to 2F (3000); W-2: an arc wall.
        private readonly WallModel _model = new WallModel("wall.xml");

        [Fact]
        public void WallStartFaceAreaIsItsEndFaceInSquareMillimetres()
        {
            var options = new CalculatorOptions { ModelInstance = _model.Wall("W-1") };

            var result = _model.Factory.GetProduct(ComponentType.Qiang, "Sq").Calculate(options);

            Assert.Equal(200.0 * 3000.0, result.Value, 3);
            Assert.Equal(-1.0, ((IPlanarFace)options.OriginalFaces.Single()).Normal.X, 9);
        }

        [Fact]
        public void WallLengthIsItsCentreLineInMillimetres()
        {
            // The engine asks for a calculator by its class name.
            var calculator = _model.Factory.New("BriraLin.RAC.InitializationCalculators.QiangCalculators.QiangLCalculator");

            var result = calculator.Calculate(new CalculatorOptions { ModelInstance = _model.Wall("W-1") });

            Assert.Equal(6000.0, result.Value, 6);
        }

        [Fact]
        public void WallAverageHeightIsItsSideAreaOverItsLength()
        {
            var result = _model.Factory.GetProduct(ComponentType.Qiang, "PJG").Calculate(new CalculatorOptions { ModelInstance = _model.Wall("W-1") });

            Assert.Equal(3000.0, result.Value, 6);
        }

        [Fact]
        public void OnlyAnArcWallTakesItsHeightAsHyqd()
        {
            _model.CalculationManager.Setup(m => m.GetProperty(It.IsAny<ModelInstance>(), "SlHeigth", It.IsAny<bool>()))
                .Returns(new InterResult("SlHeigth", 2800));
            var calculator = _model.Factory.GetProduct(ComponentType.Qiang, "HYQD");

            Assert.Equal(0.0, calculator.Calculate(new CalculatorOptions { ModelInstance = _model.Wall("W-1") }).Value);
            Assert.Equal(2800.0, calculator.Calculate(new CalculatorOptions { ModelInstance = _model.Wall("W-2") }).Value);
        }

        [Fact]
        public void HeightAboveTheProjectWallHeightIsNeverNegative()
        {
            var wall = _model.Wall("W-1");
            _model.ProjectInfo.Setup(p => p.GetProjectInfoText("QiangH")).Returns("3200");
            var calculator = _model.Factory.GetProduct(ComponentType.Qiang, "HQC");

            _model.CalculationManager.Setup(m => m.GetProperty(wall, "HM", It.IsAny<bool>())).Returns(new InterResult("HM", 3500));
            Assert.Equal(300.0, calculator.Calculate(new CalculatorOptions { ModelInstance = wall }).Value);

            _model.CalculationManager.Setup(m => m.GetProperty(wall, "HM", It.IsAny<bool>())).Returns(new InterResult("HM", 3000));
            Assert.Equal(0.0, calculator.Calculate(new CalculatorOptions { ModelInstance = wall }).Value);
        }

        [Fact]
        public void WireMeshOfAnExteriorWallIsItsInnerSide()
        {
            var wall = _model.Wall("W-1");
            _model.CalculationManager.Setup(m => m.CalParameterRule(ComponentType.Qiang, "Gsw", true)).Returns(true);
            var calculator = _model.Factory.GetProduct(ComponentType.Qiang, "WNGSM");

            var interior = new CalculatorOptions { ModelInstance = wall };
            calculator.Calculate(interior);
            Assert.Null(interior.OriginalFaces);

            _model.MarkExterior(wall);
            var exterior = new CalculatorOptions { ModelInstance = wall };
            calculator.Calculate(exterior);
            // A wall drawn along +X has its exterior towards +Y (left of its line), so its inner side faces -Y.
            Assert.Equal(-1.0, ((IPlanarFace)exterior.OriginalFaces.Single()).Normal.Y, 9);
        }

        [Fact]
        public void WallFaceWithASolidTakesItsVolume()
        {
            // The wall-face calculators export under QianBi, which is QiangMian.
            var face = _model.Component("W-1", ComponentType.QiangMian);

            var result = _model.Factory.GetProduct(ComponentType.QiangMian, "LQm").Calculate(new CalculatorOptions { ModelInstance = face });

            Assert.Equal(6000.0 * 200.0 * 3000.0 / (304.8 * 304.8 * 304.8), result.Value, 6);
        }
    }
}
