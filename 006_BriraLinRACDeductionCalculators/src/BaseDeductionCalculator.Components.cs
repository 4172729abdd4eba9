using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators
{
    public partial class BaseDeductionCalculator
    {
        /// <summary>The components deducted in the last call (Components; none when one was named).</summary>
        protected IList<ModelInstance> deductComponents
        {
            get { return Components ?? new List<ModelInstance>(); }
            set { Components = value; }
        }
    }
}
