using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// The engine hands a calculator the instance being calculated; calculators read it under
    /// several names (ModelInstance, Component, BaseComponent all are CurrentInstance, and
    /// DeductComponent is DeductInstance).
    /// </summary>
    public partial class CalculatorOptions
    {
        public CalculatorOptions()
        {
        }

        /// <param name="modelInstance">the instance being calculated</param>
        /// <param name="lastModelInstance">the instance calculated before it, or null</param>
        /// <param name="propertyItem">the property being calculated</param>
        public CalculatorOptions(ModelInstance modelInstance, ModelInstance lastModelInstance, PropertyItem propertyItem)
        {
            CurrentInstance = modelInstance;
            LastModelInstance = lastModelInstance;
            PropertyItem = propertyItem;
        }

        public ModelInstance ModelInstance
        {
            get { return CurrentInstance; }
            set { CurrentInstance = value; }
        }

        public ModelInstance Component
        {
            get { return CurrentInstance; }
            set { CurrentInstance = value; }
        }

        /// <summary>
        /// The component being calculated, as it was handed in.
        /// </summary>
        public ModelInstance OriginalComponent
        {
            get { return CurrentInstance; }
            set { CurrentInstance = value; }
        }

        /// <summary>
        /// In a deduction, the component whose quantity is deducted from.
        /// </summary>
        public ModelInstance BaseComponent
        {
            get { return CurrentInstance; }
            set { CurrentInstance = value; }
        }

        /// <summary>
        /// In a deduction, the component deducted.
        /// </summary>
        public ModelInstance DeductComponent
        {
            get { return DeductInstance; }
            set { DeductInstance = value; }
        }

        private System.Collections.Generic.IList<ModelInstance> _deductComponents;

        /// <summary>
        /// In a deduction, the components deducted in this call: as set, else the one DeductComponent
        /// names (none without it).
        /// </summary>
        public System.Collections.Generic.IList<ModelInstance> DeductComponents
        {
            get
            {
                return _deductComponents ?? (DeductInstance == null
                    ? new System.Collections.Generic.List<ModelInstance>()
                    : new System.Collections.Generic.List<ModelInstance> { DeductInstance });
            }
            set { _deductComponents = value; }
        }

        /// <summary>
        /// The host of the current component (the wall of an opening, the slab of a hole).
        /// </summary>
        public ModelInstance Host { get; set; }

        /// <summary>
        /// The instance calculated before the current one, or null.
        /// </summary>
        public ModelInstance LastModelInstance { get; set; }

        /// <summary>
        /// Whether the components the current one depends on are calculated first.
        /// </summary>
        public bool Recursive { get; set; }

        /// <summary>
        /// The initialization result of the current property.
        /// </summary>
        public InterResult InterResult { get; set; }

        public DeductMode DeductMode { get; set; }

        /// <summary>
        /// The value calculated so far for the named property of the current instance; 0 when none.
        /// </summary>
        public double GetPropertyValue(string propertyName)
        {
            var result = CurrentInstance == null || CurrentInstance.AnalysisStatus == null
                ? null
                : CurrentInstance.AnalysisStatus.GetResult(propertyName);
            return result == null ? 0 : result.Value;
        }
    }
}
