using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// What the other-component calculators share: the component a calculator works on, the left
    /// edge of a drawing (its origin), the value set by a calculator (the value its parameters give
    /// for its code), a composite's value (its members' values summed).
    /// </summary>
    public abstract partial class BaseCalculator
    {
        /// <summary>
        /// The left edge the drawn solids are placed from: the drawing's origin.
        /// </summary>
        protected const double L = 0.0;

        /// <summary>
        /// Whether a handrail is measured on a landing (its corner height and distance) rather than on
        /// its run: on the run unless set.
        /// </summary>
        protected bool LforLand { get; set; }

        /// <summary>
        /// Writes a value out on the component: its result under the calculator's code.
        /// </summary>
        protected void Out(CalculatorOptions c, double value)
        {
            if (c.CurrentInstance != null && c.CurrentInstance.AnalysisStatus != null && ExportCode != null)
            {
                c.CurrentInstance.AnalysisStatus.SetResult(ExportCode, new InterResult(ExportCode, value));
            }
        }

        /// <summary>
        /// The component the calculator last worked on.
        /// </summary>
        protected ModelInstance Component
        {
            get { return CurrentCalculatedInstance; }
        }

        /// <summary>
        /// The component's value for the calculator's code (as BaseCalculator.Calculate gives it).
        /// </summary>
        protected InterResult SetProperty(CalculatorOptions c)
        {
            return Calculate(c);
        }

        protected InterResult SetDeskProperty(CalculatorOptions c)
        {
            return Calculate(c);
        }

        protected InterResult SetCnwProperty(CalculatorOptions c)
        {
            return Calculate(c);
        }

        protected InterResult SetLyProperty(CalculatorOptions c)
        {
            return Calculate(c);
        }

        /// <summary>
        /// The head value of the component: its height (the element parameter Prop_dGaoDu).
        /// </summary>
        protected Entity FunctionSetHeadProperty(CalculatorOptions c)
        {
            return c.DeskProduct.GetProperty("Prop_dGaoDu");
        }

        /// <summary>
        /// Brings a member of a composite up to date before the composite's value is taken: it is
        /// the component calculated.
        /// </summary>
        protected void CalculateDiff(CalculatorOptions c, ModelInstance member)
        {
            CurrentCalculatedInstance = member;
        }

        /// <summary>
        /// A composite's value: the values its members' parameters give for the calculator's code,
        /// summed.
        /// </summary>
        protected InterResult Calculate(IList<ModelInstance> members, CalculatorOptions c)
        {
            EnsureComposed();
            var total = 0.0;
            foreach (var member in members)
            {
                var value = GetParameterDataSource(member);
                if (value is double)
                {
                    total += (double)value;
                }
            }
            return new InterResult(ExportCode, total);
        }
    }
}
