using System.Collections.Generic;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// What the node-style (beam) calculators read: the node of the current instance, the functions
    /// they call, the instances it is calculated among (the current model's), the nodes calculated
    /// together, the element, and extra inputs handed to a calculator that another one calls.
    /// </summary>
    public partial class CalculatorOptions
    {
        private CalculationNode _node;
        private CalculationFunctions _cf;
        private IModelComponentManager _scope;
        private IList<CalculationNode> _nodes;

        public CalculationNode Node
        {
            get { return _node ?? (_node = new CalculationNode(CurrentInstance)); }
            set { _node = value; }
        }

        public CalculationFunctions CF
        {
            get { return _cf ?? (_cf = new CalculationFunctions()); }
            set { _cf = value; }
        }

        public IModelComponentManager Scope
        {
            get { return _scope ?? (CurrentInstance == null ? null : CurrentInstance.GetDomain()); }
            set { _scope = value; }
        }

        public IList<CalculationNode> Nodes
        {
            get { return _nodes ?? (_nodes = new List<CalculationNode> { Node }); }
            set { _nodes = value; }
        }

        /// <summary>
        /// Unless another is set: the instance deducted in a deduction, else the Revit element of the
        /// current instance.
        /// </summary>
        public object Entity
        {
            get { return _entity ?? DeductInstance ?? (CurrentInstance == null ? null : (object)CurrentInstance.Instance); }
            set { _entity = value; }
        }

        private object _entity;

        /// <summary>
        /// The part of the element calculated, where only a part is.
        /// </summary>
        public object Frag { get; set; }

        public object[] InfoForCalculator { get; set; }


        public ComponentAttribute ComponentAttribute
        {
            get { return new ComponentAttribute(CurrentInstance); }
        }
    }
}
