using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using Moq;
using Xunit;

namespace BriraLin.RAC.InitializationCalculators.Tests
{
    public class WallCalculatorTests
    {
        private readonly WallDoubles _model = new WallDoubles();

        [Fact]
        public void WallStartFaceAreaIsItsEndFaceInSquareMillimetres()
        {
            var wall = _model.AddWall();
            var options = new CalculatorOptions { ModelInstance = wall };

            var result = _model.Factory.GetProduct(ComponentType.Qiang, "Sq").Calculate(options);

            // The start face of a wall 0.5 ft thick and 3 ft high: 1.5 ft².
            Assert.Equal(1.5 * 304.8 * 304.8, result.Value, 6);
            Assert.Equal(-1.0, ((IPlanarFace)options.OriginalFaces.Single()).Normal.X);
        }

        [Fact]
        public void WallLengthIsItsCentreLineInMillimetres()
        {
            var wall = _model.AddWall();

            // The engine asks for a calculator by its class name.
            var calculator = _model.Factory.New("BriraLin.RAC.InitializationCalculators.QiangCalculators.QiangLCalculator");
            var result = calculator.Calculate(new CalculatorOptions { ModelInstance = wall });

            Assert.Equal(3048.0, result.Value, 6);
        }

        [Fact]
        public void HeightAboveTheProjectWallHeightIsNeverNegative()
        {
            var wall = _model.AddWall();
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
            var wall = _model.AddWall();
            _model.CalculationManager.Setup(m => m.CalParameterRule(ComponentType.Qiang, "Gsw", true)).Returns(true);
            var calculator = _model.Factory.GetProduct(ComponentType.Qiang, "WNGSM");

            var interior = new CalculatorOptions { ModelInstance = wall };
            calculator.Calculate(interior);
            Assert.Null(interior.OriginalFaces);

            _model.MarkExterior(wall);
            var exterior = new CalculatorOptions { ModelInstance = wall };
            calculator.Calculate(exterior);
            // The wall's exterior is towards +Y, so its inner side faces -Y.
            Assert.Equal(-1.0, ((IPlanarFace)exterior.OriginalFaces.Single()).Normal.Y);
        }
    }
}
