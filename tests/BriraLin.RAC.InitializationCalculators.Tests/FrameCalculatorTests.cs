/*
 * Tests the frame and groove calculators on the frame.xml model. Each test gets a calculator from
 * the model's factory by component type and code, or by type alone, runs it on a CalculatorOptions
 * holding one model instance, and checks the returned value. It also checks the state the run
 * leaves on the options: node values, prompts, element properties and curves in the temporary 3D
 * view. xUnit builds a new class instance for each test, so each test opens its own model and
 * disposes it afterwards.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using Xunit;

namespace BriraLin.RAC.InitializationCalculators.Tests
{
    public class FrameCalculatorTests : System.IDisposable
    {
        // C-1: a 400 x 400 column from 1F (0) to 2F (3000); B-1: a 250 x 500 beam 6000 mm long along X under 2F.
        private readonly WallModel _model = new WallModel("frame.xml");

        public void Dispose()
        {
            _model.Dispose();
        }

        [Fact]
        public void ColumnVolumeIsItsSolidInCubicMillimetres()
        {
            var column = _model.Component("C-1", ComponentType.Zhu);

            var result = _model.Factory.GetProduct(ComponentType.Zhu, "Vm").Calculate(new CalculatorOptions { ModelInstance = column });

            // 400 × 400 × 3000 = 480,000,000 is compared at 0 decimal places. The result is in
            // cubic millimetres, not in the feet the wrappers use inside.
            Assert.Equal(400.0 * 400.0 * 3000.0, result.Value, 0);
        }
    
        [Fact]
        public void BeamLengthIsWrittenIntoItsNodeWhenAskedFor()
        {
            var calculator = _model.Factory.GetProduct(ComponentType.Liang, "LXL");

            // A node whose LXL is not set counts as not asking: Calculate returns null, LXL.Value
            // stays null and one prompt is added to CF.
            var unasked = new CalculatorOptions { ModelInstance = _model.Component("B-1", ComponentType.Liang) };
            Assert.Null(calculator.Calculate(unasked));
            Assert.Null(unasked.Node.LXL.Value);
            Assert.Single(unasked.CF.Prompts);

            var asked = new CalculatorOptions { ModelInstance = _model.Component("B-1", ComponentType.Liang) };
            // Setting LXL.Value to true asks for the length, and the same Value then holds the
            // length as a double (6000 mm).
            asked.Node.LXL.Value = true;
            calculator.Calculate(asked);
            Assert.Equal(6000.0, (double)asked.Node.LXL.Value, 6);
        }

        [Fact]
        public void AGrooveWithoutItsScIsLeftWithout()
        {
            // B-1 taken as a groove whose SDS2 and offset are set and whose SC is not.
            var options = new CalculatorOptions { ModelInstance = _model.Component("B-1", ComponentType.GouCao) };
            // The offset is given in feet (100 mm = 100 / 304.8 ≈ 0.328), the element's internal
            // unit.
            options.Element.SetProperty("SDS2", 100.0 / 304.8);
            options.Element.SetProperty("OrientationOff", 0.0);

            Assert.Null(_model.Factory.GetProduct(ComponentType.GouCao, "SC").Calculate(options));
            // SC reads back as int.MaxValue, and no curve is drawn into the temporary 3D view.
            Assert.Equal(int.MaxValue, options.Element.GetDoubleProperty("SC"));
            Assert.Empty(options.TempView3D.Curves);
        }

        [Fact]
        public void AGrooveWithoutItsSdIsLeftWithout()
        {
            // B-1 taken as a groove whose SDS and offset are set and whose SD is not.
            var options = new CalculatorOptions { ModelInstance = _model.Component("B-1", ComponentType.GouCao) };
            // SDS is given in feet, as SDS2 is in the SC test.
            options.Element.SetProperty("SDS", 100.0 / 304.8);
            options.Element.SetProperty("OrientationOff", 0.0);

            Assert.Null(_model.Factory.GetProduct(ComponentType.GouCao, "SD").Calculate(options));
            // SD reads back as int.MaxValue, like SC above.
            Assert.Equal(int.MaxValue, options.Element.GetDoubleProperty("SD"));
            Assert.Empty(options.TempView3D.Curves);
        }
    }
}
