using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// Configured deductions: a calculator names the kinds it takes out (ConfigDeductions), then
    /// DeductComponent takes those of its deduct components out of the finish.
    /// </summary>
    public partial class BaseZhuangShiDeductionCalculator
    {
        private Func<ModelInstance, bool> m_configuredDeductions;

        /// <summary>Doors (and door-window units).</summary>
        protected Func<ModelInstance, bool> Doors
        {
            get { return c => c.ComponentType == ComponentType.Men || c.ComponentType == ComponentType.MenLianChuang; }
        }

        /// <summary>Windows (plain, strip, bay and dormer windows).</summary>
        protected Func<ModelInstance, bool> Windows
        {
            get
            {
                return c => c.ComponentType == ComponentType.Chuang || c.ComponentType == ComponentType.DaiXingChuang
                            || c.ComponentType == ComponentType.PiaoChuang || c.ComponentType == ComponentType.LaoHuChuang;
            }
        }

        protected DeductionChoices Deductions
        {
            get { return new DeductionChoices(); }
        }

        /// <summary>The kinds DeductComponent takes out (every deduct component until set).</summary>
        protected void ConfigDeductions(Func<ModelInstance, bool> kinds)
        {
            m_configuredDeductions = kinds;
        }

        /// <summary>The finish less those of its deduct components the configured kinds name.</summary>
        protected void DeductComponent(CalculatorOptions i, InterResult o)
        {
            Option = i;
            var kinds = m_configuredDeductions ?? (c => true);
            if (i.DeductComponent != null)
            {
                if (kinds(i.DeductComponent))
                {
                    DeductConfigured(i, o);
                }
                return;
            }
            Components = (GetDeductComponents(i) ?? new List<ModelInstance>()).Where(c => c != null && kinds(c)).ToList();
            foreach (var component in Components)
            {
                i.DeductComponent = component;
                try
                {
                    DeductConfigured(i, o);
                }
                finally
                {
                    i.DeductComponent = null;
                }
            }
        }

        private void DeductConfigured(CalculatorOptions i, InterResult o)
        {
            if (CanDeduct(i, o))
            {
                var info = CreateDeductionInfo(ZhuangShiNum, ZhuangShiName);
                info.SetCalTarget(i.DeductComponent);
                info.AddDeductedComponent(i.BaseComponent);
                ExecuteDeduction(i, o, info, SecondMaterialRatio, SecondParaType, SecondParaType, new List<string> { ZhuangShiNum });
            }
        }

        /// <summary>Choices of the kinds to deduct.</summary>
        protected class DeductionChoices
        {
            /// <summary>A component of any of the kinds.</summary>
            public Func<ModelInstance, bool> OneOf(params Func<ModelInstance, bool>[] kinds)
            {
                return c => kinds.Any(kind => kind(c));
            }
        }
    }
}
