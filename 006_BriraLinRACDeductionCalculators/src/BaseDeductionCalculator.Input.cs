using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators
{
    public partial class BaseDeductionCalculator
    {
        /// <summary>The components handed to the deduction: those named for it, else those meeting the host.</summary>
        protected IList<ModelInstance> GetInput(CalculatorOptions i)
        {
            Option = i;
            return i.Options.Components.Where(c => c != null).ToList();
        }

        /// <summary>The densities of the model's materials by name (kg/m³, from their components' Density).</summary>
        protected IDictionary<string, double> _dataBase
        {
            get
            {
                return CurrentModel.Instances.Where(c => !string.IsNullOrEmpty(c.MaterialName) && c.GetNamedNumber("Density") > 0.0)
                    .GroupBy(c => c.MaterialName).ToDictionary(g => g.Key, g => g.First().GetNamedNumber("Density"));
            }
        }

        /// <summary>The component deducted from, as the density checks read it.</summary>
        protected Deductor _deuductor
        {
            get { return new Deductor(Option == null ? null : Option.BaseComponent); }
        }

        protected class Deductor
        {
            private readonly ModelInstance _host;

            public Deductor(ModelInstance host)
            {
                _host = host;
            }

            /// <summary>The density of the structure deducted from (its Density, 0 without one).</summary>
            public double StructureDensity
            {
                get { return _host == null ? 0.0 : _host.GetNamedNumber("Density"); }
            }
        }
    }
}
