using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        private List<CalculatorOptions> _innerCalculatorOptions;

        /// <param name="host">the host of the component</param>
        /// <param name="uid">the key of the calculator the inner part is calculated by</param>
        /// <param name="id">the inner part (an id of the component's parts)</param>
        public CalculatorOptions(ModelInstance host, object uid, string id)
        {
            Host = host;
            InnerUid = uid;
            InnerId = id;
        }

        /// <summary>The component's own values by name (not its parents').</summary>
        public DeductSubInstance PropertySource
        {
            get { return new DeductSubInstance(Component); }
        }

        /// <summary>The component's wrapper object: its element.</summary>
        public object RvtWrapperObj
        {
            get { return Component == null ? null : Component.Instance; }
        }

        /// <summary>The inner parts a calculator found in the component, each to be calculated on.</summary>
        public List<CalculatorOptions> InnerCalculatorOptions
        {
            get { return _innerCalculatorOptions ?? (_innerCalculatorOptions = new List<CalculatorOptions>()); }
        }

        /// <summary>Of an inner part: the key of its calculator.</summary>
        public object InnerUid { get; private set; }

        /// <summary>Of an inner part: its id.</summary>
        public string InnerId { get; private set; }
    }
}
