using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators
{
    /// <summary>The fields a foundation deduction reads by kind.</summary>
    public enum ModelFieldCalcEnum
    {
        /// <summary>What a cushion stops at (挡墙处理).</summary>
        UD_Dangqcl = 0
    }

    /// <summary>The codes a foundation deduction's fields hold.</summary>
    public static class BaseKcContants
    {
        public const string U_DvKcKjvp = "DvKcKjvp";
        public const string U_DbkCfbv = "DbkCfbv";
    }

    /// <summary>The names of the relation rules.</summary>
    public static class RelationRuleKeys
    {
        /// <summary>A cushion's relation with the pits and walls it meets.</summary>
        public const string RRDZKQT = "RRDZKQT";
    }

    /// <summary>A relation of a component: the components it relates to.</summary>
    public class ComponentRelation
    {
        public ComponentRelation(IList<ModelInstance> dataSource)
        {
            DataSource = dataSource;
        }

        public IList<ModelInstance> DataSource { get; private set; }
    }

    /// <summary>Queries of the components around a component.</summary>
    public class ComponentQuery
    {
        /// <summary>The components meeting the component's parent (the component itself without one).</summary>
        public IEnumerable<ModelInstance> ParentQuery(ModelInstance component)
        {
            var parent = component == null ? null : component.Parent ?? component;
            return CurrentModel.GetIntersectComponents(parent);
        }
    }

    /// <summary>The rules a pipeline is deducted by (at elbows, at unions on its route).</summary>
    public static class DeductUtility
    {
        /// <summary>Whether the pipeline meets the host at an elbow (any meeting here).</summary>
        public static bool DeductElbowRoute(ModelInstance pipeline, ModelInstance host)
        {
            return pipeline.Intersect(host);
        }

        /// <summary>Whether a union of the pipeline lies in the host (any meeting here).</summary>
        public static bool DeductUnionInRoute(ModelInstance pipeline, ModelInstance host)
        {
            return pipeline.Intersect(host);
        }
    }

    public static class FoundationFieldExtensions
    {
        /// <summary>The instance's value of the field, as text (empty without one).</summary>
        public static string GetValue(this ModelInstance instance, ModelFieldCalcEnum field)
        {
            var value = instance.GetNamedValue(field.ToString());
            return value == null ? string.Empty : value.ToString();
        }
    }

    public abstract partial class AbstractInstanceCalculator
    {
        private readonly ComponentQuery _query = new ComponentQuery();

        /// <summary>Queries of the components around a component.</summary>
        protected ComponentQuery _Query
        {
            get { return _query; }
        }

        /// <summary>The components meeting the current one that pass the condition.</summary>
        protected IList<ModelInstance> GetAroundAndPlaceHolderInstances(CalculatorOptions options, Func<ModelInstance, bool> condition)
        {
            Option = options;
            return GetIntersectComponents(options).Where(condition).ToList();
        }

        /// <summary>
        /// The components of the type on the level of the current one whose define's name has the
        /// key (or one of the names).
        /// </summary>
        protected IList<ModelInstance> GetSameLevelComponents(CalculatorOptions options, ComponentType type, string key, IList<string> names)
        {
            var host = options.BaseComponent;
            var level = host == null || host.Instance == null || host.Instance.LevelId == null ? (int?)null : host.Instance.LevelId.IntegerValue;
            return CurrentModel.Instances.Where(c => c.ComponentType == type
                                                     && c.Instance != null && c.Instance.LevelId != null && c.Instance.LevelId.IntegerValue == level
                                                     && c.ComponentDef != null && c.ComponentDef.Name != null
                                                     && (c.ComponentDef.Name.Contains(key) || (names ?? new List<string>()).Any(n => c.ComponentDef.Name.Contains(n))))
                .ToList();
        }

        /// <summary>The components of the type on the same level (see GetSameLevelComponents).</summary>
        protected IList<ModelInstance> FillSameLevelComponents(CalculatorOptions options, ComponentType type, string key, IList<string> names)
        {
            return GetSameLevelComponents(options, type, key, names);
        }

        /// <summary>The components meeting the current one less those the condition picks.</summary>
        protected IList<ModelInstance> RemoveComponents(Func<ModelInstance, bool> condition)
        {
            return GetIntersectComponents(Option).Where(c => !condition(c)).ToList();
        }

        /// <summary>The relation of the rule: the components meeting the current one.</summary>
        protected ComponentRelation GetRelation(CalculatorOptions options, string rule)
        {
            return new ComponentRelation(GetIntersectComponents(options));
        }

        /// <summary>The instances of the list (the flag is not used).</summary>
        protected IList<ModelInstance> GetModelInstances(IList<ModelInstance> instances, bool filtered)
        {
            return instances.ToList();
        }

        /// <summary>Adds to the output each component that meets the current one by the rule.</summary>
        protected void EachComponents(IList<ModelInstance> components, int code, Func<ModelInstance, ModelInstance, bool> rule, List<ModelInstance> output, CalculatorOptions options)
        {
            output.AddRange(components.Where(c => rule(c, options.BaseComponent)));
        }

        /// <summary>The component being calculated.</summary>
        protected ModelInstance GetComponent(CalculatorOptions options)
        {
            Option = options;
            return options.BaseComponent;
        }

        /// <summary>Deducts the beams meeting the component (their volume inside it).</summary>
        protected void GetHangToLiangDeductInfo(ref ModelInstance component, CalculatorOptions options, InterResult result)
        {
            DeductTypes(component, result, ComponentType.Liang, ComponentType.QuanLiang, ComponentType.AnLiang);
        }

        /// <summary>Deducts the walls meeting the component (their volume inside it).</summary>
        protected void GetQiangToLiangDeductInfo(ref ModelInstance component, InterResult result, CalculatorOptions options)
        {
            DeductTypes(component, result, ComponentType.Qiang);
        }

        private void DeductTypes(ModelInstance component, InterResult result, params ComponentType[] types)
        {
            foreach (var c in CurrentModel.GetIntersectComponents(component).Where(c => types.Contains(c.ComponentType)))
            {
                DeductionDicVal(((int)c.ComponentType).ToString(), GetDeductVolume(component, c), result);
            }
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators
{
    public static class ModelDataCategoryExtensions
    {
        /// <summary>The Revit category of the instance's element (INVALID without one).</summary>
        public static Autodesk.Revit.DB.BuiltInCategory Category(this InstanceModelData data)
        {
            var element = data.Element;
            var category = element == null ? null : element.Category;
            return category == null ? Autodesk.Revit.DB.BuiltInCategory.INVALID : (Autodesk.Revit.DB.BuiltInCategory)(int)category.BuiltInCategory;
        }
    }
}
