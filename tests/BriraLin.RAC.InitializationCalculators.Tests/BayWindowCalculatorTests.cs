/*
 * Measures the bay window PC-1 of the shared wall model through the calculator factory: one set of
 * options naming the component goes to the SRW, SRN and LDS products, which must give 1800, 1500
 * and 200, its width, height and wall thickness.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using Xunit;

namespace BriraLin.RAC.InitializationCalculators.Tests
{
    public class BayWindowCalculatorTests : System.IDisposable
    {
        // PC-1: a 1800 x 1500 bay window 600 above the floor in W-1 (200 thick, along Y).
        private readonly WallModel _model = new WallModel("baywindow.xml");

        public void Dispose()
        {
            // xUnit disposes each test's instance, so every test gets a fresh model.
            _model.Dispose();
        }

        [Fact]
        public void BayWindowOpeningIsMeasuredOnItsHoleAlongTheWall()
        {
            var options = new CalculatorOptions { ModelInstance = _model.Component("PC-1", ComponentType.PiaoChuang) };

            Assert.Equal(1800.0, _model.Factory.GetProduct(ComponentType.PiaoChuang, "SRW").Calculate(options).Value, 6);
            Assert.Equal(1500.0, _model.Factory.GetProduct(ComponentType.PiaoChuang, "SRN").Calculate(options).Value, 6);
            Assert.Equal(200.0, _model.Factory.GetProduct(ComponentType.PiaoChuang, "LDS").Calculate(options).Value, 6);
        }
    }
}
