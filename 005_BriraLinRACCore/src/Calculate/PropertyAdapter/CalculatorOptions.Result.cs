using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>
        /// The result the calculator fills and hands back: the initialization result handed in (a new
        /// one when none was).
        /// </summary>
        public InterResult Result
        {
            get { return InterResult ?? (InterResult = new InterResult()); }
            set { InterResult = value; }
        }
    }
}
