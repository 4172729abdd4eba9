using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The wall-finish deductions: the openings and columns of a wall finish sorted by how they
    /// are deducted, and the finishes on the walls near a component.
    /// </summary>
    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>The amounts of the deducted parts by type, each keyed by the part's amount.</summary>
        protected Dictionary<ComponentType, Dictionary<double, double>> huifen11Dictionary = new Dictionary<ComponentType, Dictionary<double, double>>();

        /// <summary>The amount shared out to the deducted parts so far.</summary>
        protected double huifen11AccumulatArea;

        /// <summary>
        /// Sorts a component deducted from the finish (the base component): one the deduction rules
        /// deduct adds its area on the finish to zjkczjlx2 under its type (and, when deductDirectly,
        /// is taken off the result at once under its type's number); one they don't adds its
        /// volume to zjkczjlx3.
        /// </summary>
        protected void RuleCalculator(ModelInstance item, ComponentType type, InterResult result,
            Dictionary<ComponentType, double> zjkczjlx2, Dictionary<ComponentType, double> zjkczjlx3, bool deductDirectly = false)
        {
            var host = Option == null ? result.Instance : Option.BaseComponent;
            var deducted = Option == null
                ? ShouldDedcuct(new CalculatorOptions { ModelInstance = host, DeductComponent = item })
                : ShouldDedcuct(item);
            if (host == null || !deducted)
            {
                zjkczjlx3[type] = (zjkczjlx3.ContainsKey(type) ? zjkczjlx3[type] : 0.0) + item.Volume;
                return;
            }
            var area = GetDeductArea(host, item);
            zjkczjlx2[type] = (zjkczjlx2.ContainsKey(type) ? zjkczjlx2[type] : 0.0) + area;
            if (deductDirectly)
            {
                result.AppendDeduct(((int)type).ToString(), area);
            }
        }

        /// <summary>Keeps the amount of a deducted part of the type in the dictionary, keyed by itself.</summary>
        protected void GetHuifenDictionary(double value, Dictionary<ComponentType, Dictionary<double, double>> dictionary, ComponentType type, string calType)
        {
            Dictionary<double, double> parts;
            if (!dictionary.TryGetValue(type, out parts))
            {
                parts = new Dictionary<double, double>();
                dictionary[type] = parts;
            }
            parts[value] = (parts.ContainsKey(value) ? parts[value] : 0.0) + value;
        }

        /// <summary>The components of the type meeting the given one, or among those given that meet it.</summary>
        protected ModelInstance[] GetNearWalls(ModelInstance instance, IEnumerable<ModelInstance> models, ComponentType type)
        {
            var near = CurrentModel.GetIntersectComponents(instance);
            return near.Where(c => c.ComponentType == type)
                .Union((models ?? Enumerable.Empty<ModelInstance>()).Where(m => m.ComponentType == type && near.Any(n => n.Id == m.Id)))
                .GroupBy(c => c.Id).Select(g => g.First())
                .ToArray();
        }

        /// <summary>The volume of the components of the type, in mm³.</summary>
        protected double SumVolume(IEnumerable<ModelInstance> models, ComponentType type)
        {
            return (models ?? Enumerable.Empty<ModelInstance>()).Where(m => m.ComponentType == type).Sum(m => m.Volume);
        }
    }
}
