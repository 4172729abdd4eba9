using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>The context types a rule may list for a calculation.</summary>
    public static class DevelopConstants
    {
        /// <summary>A finish counted as part of the plot's material (its share decides its deduct list).</summary>
        public const string TYC_C = "TYC_C";
    }

    /// <summary>The components a finish deducts under the rules in force.</summary>
    public static class DeductionManager
    {
        /// <summary>
        /// The components meeting the component being calculated of the types the rules in force
        /// deduct; for ComponentType.Other (no kind of its own) every component meeting it.
        /// </summary>
        public static IList<ModelInstance> GetDeductComponents(CalculatorOptions i, ComponentType type)
        {
            var components = CurrentModel.GetIntersectComponents(i.BaseComponent);
            if (type == ComponentType.Other)
            {
                return components;
            }
            var rules = i.DeductionRuleItemList ?? (i.DeductionRuleItem == null ? new List<BriraLin.RAC.Core.DB.Rules.DeductionRuleItem>() : new List<BriraLin.RAC.Core.DB.Rules.DeductionRuleItem> { i.DeductionRuleItem });
            var types = rules.Select(r => r.DeductTypeId).ToList();
            return components.Where(c => types.Contains(c.ComponentType)).ToList();
        }
    }

    /// <summary>The parts of a plot a finish is counted on.</summary>
    public static class JiArea
    {
        public static class DC
        {
            /// <summary>The base layer: the floors and slabs meeting the finish.</summary>
            public static readonly LandScopeSelector MasterDataCode = new LandScopeSelector("DC",
                c => c.ComponentType == ComponentType.DiMian || c.ComponentType == ComponentType.Ban);
        }
    }

    /// <summary>The names of the values of a deducted component and of the results written for it.</summary>
    public static class PropertyName
    {
        /// <summary>The deducted opening's width, in m.</summary>
        public const string MNTFEACQDC_1 = "MNTFEACQDC_1";
        /// <summary>The deducted opening's height, in m.</summary>
        public const string MNTFEACQDC_2 = "MNTFEACQDC_2";
        /// <summary>The deducted component's type.</summary>
        public const string IG_WJLX = "IG_WJLX";
        /// <summary>The wall area the opening takes (m²).</summary>
        public const string WALL_WJMJ = "WALL_WJMJ";
    }

    /// <summary>
    /// The options of a deduction seen as a process: the component deducted and its values by name.
    /// </summary>
    public class ProcessOptions
    {
        private ProcessOptions(CalculatorOptions options)
        {
            DedCompoentExtractAssistContext = new ExtractAssistContext(options.DeductComponent);
        }

        public ExtractAssistContext DedCompoentExtractAssistContext { get; private set; }

        public static explicit operator ProcessOptions(CalculatorOptions options)
        {
            return new ProcessOptions(options);
        }
    }

    public class ExtractAssistContext
    {
        public ExtractAssistContext(ModelInstance component)
        {
            DedCompoent = new ContextComponent(component);
        }

        public ContextComponent DedCompoent { get; private set; }
    }

    public class ContextComponent
    {
        public ContextComponent(ModelInstance component)
        {
            PropertyContext = new PropertyContext(component);
        }

        public PropertyContext PropertyContext { get; private set; }
    }

    /// <summary>
    /// A component's values by name: an opening's width and height (m, decimal) and its type; null
    /// for another name or without a component.
    /// </summary>
    public class PropertyContext
    {
        private readonly ModelInstance _component;

        public PropertyContext(ModelInstance component)
        {
            _component = component;
        }

        public object this[string name]
        {
            get
            {
                if (_component == null)
                {
                    return null;
                }
                switch (name)
                {
                    case PropertyName.MNTFEACQDC_1:
                        return (decimal)(_component.CalculateQuantity(BriraLin.RAC.Core.DB.Quantity.QuantityType.Length) / 1000.0);
                    case PropertyName.MNTFEACQDC_2:
                        return (decimal)(_component.CalculateQuantity(BriraLin.RAC.Core.DB.Quantity.QuantityType.Height) / 1000.0);
                    case PropertyName.IG_WJLX:
                        return _component.ComponentType;
                    default:
                        return null;
                }
            }
        }
    }

    /// <summary>A value of a formula and the values it is made of.</summary>
    public class FormulaProperty
    {
        public FormulaProperty(string name, decimal value, IList<FormulaProperty> operands)
        {
            Name = name;
            Value = value;
            Operands = operands ?? new List<FormulaProperty>();
        }

        public string Name { get; private set; }
        public decimal Value { get; private set; }
        public IList<FormulaProperty> Operands { get; private set; }
    }

    public static class FormulaHelper
    {
        public static FormulaProperty CreateProperty(string name, decimal value)
        {
            return new FormulaProperty(name, value, null);
        }

        /// <summary>A value made of others (the format, when given, how they combine; the product here).</summary>
        public static FormulaProperty CreateProperty(string name, decimal value, IList<FormulaProperty> operands, string format)
        {
            return new FormulaProperty(name, value, operands);
        }
    }

    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>What the formula of a result is kept under in the result: its name and this.</summary>
        public const string FormulaSuffix = ".Formula";

        /// <summary>
        /// Takes the value off the result, kept under its name (added to what is there), with the formula it
        /// was worked out by.
        /// </summary>
        protected void AddResult(string name, decimal value, InterResult o, FormulaProperty formula)
        {
            DeductionDicVal(name, (double)value, o);
            o[name + FormulaSuffix] = formula;
        }

        /// <summary>After the deductions: a result taken below zero is left at zero.</summary>
        protected void AfterDeduction(CalculatorOptions i, InterResult o)
        {
            if (o != null && o.Value < 0.0)
            {
                o.Value = 0.0;
            }
        }

        /// <summary>
        /// The shapes of the component that cut the one being calculated: their solids' overlap (the filter,
        /// when not empty, keeps the component only when its type's name holds it).
        /// </summary>
        protected IList<ISolid> GetComponentShapes(CalculatorOptions i, ModelInstance component, string filter)
        {
            var host = i.BaseComponent;
            if (host == null || host.Solid == null || component.Solid == null
                || (!string.IsNullOrEmpty(filter) && !component.ComponentType.ToString().Contains(filter)))
            {
                return new List<ISolid>();
            }
            var overlap = MefContainer.Container.GetExportedValue<IBooleanOperationsUtils>()
                .ExecuteBooleanOperation(host.Solid, component.Solid, BooleanOperationsType.Intersect);
            return overlap == null || overlap.Volume <= 0.0 ? new List<ISolid>() : new List<ISolid> { overlap };
        }
    }
}
