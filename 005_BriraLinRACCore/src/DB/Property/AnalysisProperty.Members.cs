using System;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.DB.Property
{
    public partial class AnalysisProperty
    {
        public AnalysisProperty()
        {
            Init();
        }

        /// <summary>
        /// The component the property was calculated for.
        /// </summary>
        public ModelInstance ModelInstance { get; set; }

        /// <summary>
        /// Who decided the value.
        /// </summary>
        public WhoDecideFlag WhoDecide { get; set; }

        /// <summary>
        /// The error that stopped the calculation, or null.
        /// </summary>
        public Exception Exception { get; set; }

        /// <summary>
        /// A copy carrying the same code, text, value, name, instance, decider and error, with its
        /// own list holding copies of the intermediate results.
        /// </summary>
        public AnalysisProperty Clone()
        {
            var clone = Code == null ? new AnalysisProperty() : new AnalysisProperty(Code);
            clone.Text = Text;
            clone.Value = Value;
            clone.Name = Name;
            clone.ModelInstance = ModelInstance;
            clone.WhoDecide = WhoDecide;
            clone.Exception = Exception;
            foreach (var interResult in InterResults.Select(r => new InterResult(r)))
            {
                clone.InterResults.Add(interResult);
            }
            return clone;
        }
    }
}
