using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// The openings of a wall taken out of its volume: each opening's solid cut from the wall, on the
    /// options' result; when the engine names one component, that one alone if it is listed.
    /// </summary>
    public partial class BaseBanDeductionCalculator
    {
        /// <summary>
        /// Cuts the openings out of the host. The boundary mode cuts the same solid (what lies of an
        /// opening inside the host is taken out either way).
        /// </summary>
        protected void BanDeductOpenings(CalculatorOptions i, IList<ModelInstance> openings, BooleanOperationsType mode = BooleanOperationsType.Difference)
        {
            DeductListed(i, openings, null);
        }

        /// <summary>Takes the components to deduct (GetDeductComponents) out of the host, recorded under the key.</summary>
        protected void RemoveHost(CalculatorOptions i, string key)
        {
            DeductListed(i, GetDeductComponents(i), key);
        }

        /// <summary>Doors and gates (a gate is a door here).</summary>
        protected bool IsOverlayDoorOrGate(ModelInstance component)
        {
            return component != null && component.ComponentType == ComponentType.Men;
        }

        /// <summary>Lintels, cast in place or precast.</summary>
        protected bool IsGirdListed(ModelInstance component)
        {
            return component != null && (component.ComponentType == ComponentType.GuoLiang || component.ComponentType == ComponentType.YuZhiGuoLiang);
        }

        /// <summary>Whether the host is marked with the criterion (its parameter of that name set).</summary>
        protected bool InGarazvorigCriterion(CalculatorOptions i, ComponentCSKType criterion)
        {
            return i.BaseComponent != null && i.BaseComponent.GetNamedNumber(criterion.ToString()) != 0.0;
        }

        private void DeductListed(CalculatorOptions i, IList<ModelInstance> components, string key)
        {
            var named = i.DeductComponent;
            var listed = (components ?? new List<ModelInstance>()).Where(c => c != null).ToList();
            if (named != null && !listed.Any(c => c.Id == named.Id))
            {
                // The engine names the components this calculator lists, one per call, and none of
                // them is one this deduction takes: with the first of them, the deduction runs once
                // over all the components meeting the host.
                var first = (GetDeductComponents(i) ?? new List<ModelInstance>()).FirstOrDefault();
                if (first != null && first.Id == named.Id)
                {
                    i.DeductComponent = null;
                    try
                    {
                        DedcutCompoent(i, i.Result);
                    }
                    finally
                    {
                        i.DeductComponent = named;
                    }
                }
                return;
            }
            listed = named == null ? listed : listed.Where(c => c.Id == named.Id).ToList();
            foreach (var component in listed)
            {
                i.DeductComponent = component;
                try
                {
                    base.DedcutCompoent(i, i.Result, key, false);
                }
                finally
                {
                    i.DeductComponent = named;
                }
            }
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>The deduction width and its report.</summary>
    public partial class BaseBanDeductionCalculator
    {
        /// <summary>Reads the numbers of the components' parameters.</summary>
        protected DeductionParameters DHelper
        {
            get { return new DeductionParameters(); }
        }

        /// <summary>The factor of the deduction width (the parameter's value; none below 0).</summary>
        protected double GetDeductionWidth(double width)
        {
            return width < 0.0 ? 0.0 : width;
        }

        /// <summary>Writes the area taken out to the calculated instance's journal.</summary>
        protected void WriteDeductionReport(CalculationJournal report, double area)
        {
            report.WriteJournal("DeductionArea=" + area.ToString(System.Globalization.CultureInfo.InvariantCulture), 0);
        }

        protected class DeductionParameters
        {
            /// <summary>The number of the component's parameter (0 without it or without a component).</summary>
            public double GetDoubleParameter(string name, ModelInstance component)
            {
                return component == null ? 0.0 : component.GetNamedNumber(name);
            }
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>The light-transmitting parts of complex walls.</summary>
    public partial class BaseBanDeductionCalculator
    {
        /// <summary>Which of the listed components are cut now (all when not set).</summary>
        protected System.Func<ModelInstance, bool> AmIUnderway { get; set; }

        /// <summary>Light-transmitting parts: windows and curtain-wall doors.</summary>
        protected bool IsDeductListed(ModelInstance component)
        {
            return component != null && (component.ComponentType == ComponentType.Chuang || component.ComponentType == ComponentType.Curtain_Wall_Door);
        }
    }
}
