using System;
using System.Collections.Generic;
using System.Globalization;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>The codes of the standard parameters of a component.</summary>
    public static class StandardParams
    {
        public static class BaseOffset
        {
            public const string Code = "BaseOffset";
        }
    }

    public static class ParameterValues
    {
        /// <summary>The value as a number (0 for none).</summary>
        public static double ToDouble(this object value)
        {
            return value == null ? 0.0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }

    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>Records on the result how many pieces (components) the deduction takes out (KVKuaishu).</summary>
        protected void WriteKVKuaishu(IList<ModelInstance> components, InterResult o)
        {
            o["KVKuaishu"] = (double)(components == null ? 0 : components.Count);
        }
    }
}
