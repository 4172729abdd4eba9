/*
 * Runs two calculators of the lintel-and-steps model: the step flight's LD product must give one
 * result per step, three here, and the lintel's U product must fill the options' property list
 * though the lintel is no family instance.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using Xunit;

namespace BriraLin.RAC.InitializationCalculators.Tests
{
    public class MenChuangQiTaInitializationTests : System.IDisposable
    {
        // GL-1: a 1000 x 200 x 200 lintel drawn as a shape (no family instance) at 2100;
        // TJ-1: a flight of 3 steps (21_number_of_steps).
        private readonly WallModel _model = new WallModel("lintelsteps.xml");

        public void Dispose()
        {
            _model.Dispose();
        }

        [Fact]
        public void LdStepsGetOneBoxPerStep()
        {
            var options = new CalculatorOptions { ModelInstance = _model.Component("TJ-1", (ComponentType)50043) };

            var result = _model.Factory.GetProduct((ComponentType)50043, "LD").Calculate(options);

            Assert.Equal(3, result.ResultList.Count);
        }

        [Fact]
        public void ALintelThatIsNoFamilyInstanceIsStillMeasured()
        {
            var options = new CalculatorOptions { ModelInstance = _model.Component("GL-1", ComponentType.GuoLiang) };

            _model.Factory.GetProduct(ComponentType.GuoLiang, "U").Calculate(options);

            // U leaves its results in the options as strings; the third field is parsed with the
            // invariant culture so its decimal point reads alike in every locale.
            var fields = options.GetPropertyList();
            Assert.Equal("0", fields[0]);
            Assert.Equal(0.04, double.Parse(fields[2], System.Globalization.CultureInfo.InvariantCulture), 6);
        }
    }
}
