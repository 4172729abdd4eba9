using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// Further names the initialization calculators read the current instance under.
    /// </summary>
    public partial class CalculatorOptions
    {
        public ModelInstance ComponentInstance
        {
            get { return CurrentInstance; }
            set { CurrentInstance = value; }
        }
    }
}
