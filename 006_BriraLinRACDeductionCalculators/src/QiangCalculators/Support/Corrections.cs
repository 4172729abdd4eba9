using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.DeductionCalculators.QiangCalculators;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>The finish styles a wall's corrections are kept under.</summary>
    public static class GlobalString
    {
        /// <summary>Plaster on both faces of the wall.</summary>
        public const string twoFaceSkm = "twoFaceSkm";
    }

    /// <summary>
    /// A correction of walls by their finish style: the finish layers (and their materials) that a
    /// component takes out of each wall. The styles and their layers are kept by name.
    /// </summary>
    public class ICorrectUtilityHelper
    {
        public static readonly IDictionary<string, ICorrectUtilityHelper> styleToCorrectUtilityMapping = new Dictionary<string, ICorrectUtilityHelper>
        {
            {
                GlobalString.twoFaceSkm, new ICorrectUtilityHelper(
                    Tuple.Create(TypeInName.内侧抹灰, TypeInName.M20水泥砂浆), Tuple.Create(TypeInName.外侧抹灰, TypeInName.M20水泥砂浆))
            },
        };

        public ICorrectUtilityHelper(params Tuple<string, string>[] layers)
        {
            Layers = layers;
        }

        /// <summary>The finish layers corrected, each with its material.</summary>
        public IList<Tuple<string, string>> Layers { get; private set; }
    }

    /// <summary>Gathers the components a deduction goes over.</summary>
    public static class DeductHelper
    {
        /// <summary>
        /// The components of the target types meeting the component being calculated that pass the
        /// filter; none when the component is of none of the source types.
        /// </summary>
        public static IList<ModelInstance> GetComponentsByDic(CalculatorOptions i, IList<ComponentType> sourceTypes, IList<ComponentType> targetTypes, Func<ModelInstance, bool> filter)
        {
            var source = i == null ? null : i.BaseComponent;
            if (source == null || !sourceTypes.Contains(source.ComponentType))
            {
                return new List<ModelInstance>();
            }
            var components = i.DeductComponent != null ? new List<ModelInstance> { i.DeductComponent } : CurrentModel.GetIntersectComponents(source);
            return components.Where(c => targetTypes.Contains(c.ComponentType)).Where(filter).ToList();
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators
{
    public partial class BaseDeductionCalculator
    {
        /// <summary>The component types the calculator deducts for: the type it is exported for.</summary>
        protected IList<ComponentType> DeductSourceTypes
        {
            get { return new List<ComponentType> { m_ComType }; }
        }

        /// <summary>The component types deducted: those the rules in force name (the walls without a rule).</summary>
        protected IList<ComponentType> DeductTargetTypes
        {
            get
            {
                var rules = Option == null ? null : Option.DeductionRuleItemList ?? (Option.DeductionRuleItem == null ? null : new[] { Option.DeductionRuleItem });
                return rules == null || !rules.Any() ? new List<ComponentType> { ComponentType.Qiang } : rules.Select(r => r.DeductTypeId).Distinct().ToList();
            }
        }

        /// <summary>The wall finish side a correction goes to (the inner side's).</summary>
        protected InterType DeductInterType
        {
            get { return InterType.NeiHouZhuangShi; }
        }

        /// <summary>
        /// Takes out of the deduction's result what each wall holds of the helper's finish layers, on the side given.
        /// </summary>
        protected void CorrectComponents(IList<ModelInstance> walls, ICorrectUtilityHelper helper, InterType side)
        {
            var result = Option == null ? null : Option.InterResult;
            var host = result == null ? null : result.Instance ?? Option.BaseComponent;
            if (host == null)
            {
                return;
            }
            foreach (var wall in walls)
            {
                foreach (var layer in helper.Layers)
                {
                    DeductionDicVal(side + "/" + layer.Item1 + "/" + layer.Item2, GetDeductVolume(host, wall), result);
                }
            }
        }
    }
}
