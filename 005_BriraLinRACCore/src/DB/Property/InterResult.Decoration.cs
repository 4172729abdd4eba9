using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// The decoration calculators' results: the choice (list box) a calculator fills, and values by
    /// name beside the main value.
    /// </summary>
    public partial class InterResult
    {
        private Dictionary<string, double> _doubleValues;

        public object CalculateResult { get; set; }

        public Dictionary<string, double> PropertyValues { get; set; }

        public Dictionary<string, double> DoubleValues
        {
            get { return _doubleValues ?? (_doubleValues = new Dictionary<string, double>()); }
        }
    }
}
