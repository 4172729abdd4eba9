using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators
{
    public partial class BaseDeductionCalculator
    {
        /// <summary>
        /// The least of the volumes gathered (the minimum volume its callers set), 0 when none were.
        /// </summary>
        protected Property Mathematics(IList<double> values)
        {
            return new Property("최소체적", values.Any() ? values.Min() : 0.0);
        }
    }
}
