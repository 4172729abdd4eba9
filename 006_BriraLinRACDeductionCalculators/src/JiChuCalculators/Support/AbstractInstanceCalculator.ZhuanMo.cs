using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators
{
    /// <summary>
    /// The tests the brick-mould calculators pick their components by: the material and the
    /// construction technology (the component's named value ConstructionTechnology).
    /// </summary>
    public abstract partial class AbstractInstanceCalculator
    {
        /// <summary>Whether the component is of concrete.</summary>
        protected static bool IsConcrete(ModelInstance component)
        {
            return component != null && component.ModelType == ModelType.RC;
        }

        protected static bool IsConstructionTechnology_XianJiaoBenTi(ModelInstance component)
        {
            return IsConstructionTechnology(component, "XianJiaoBenTi");
        }

        protected static bool IsConstructionTechnology_NeiBaoBenTi(ModelInstance component)
        {
            return IsConstructionTechnology(component, "NeiBaoBenTi");
        }

        protected static bool IsConstructionTechnology_JiaoCuo(ModelInstance component)
        {
            return IsConstructionTechnology(component, "JiaoCuo");
        }

        protected static bool IsConstructionTechnology_Caotongpinban(ModelInstance component)
        {
            return IsConstructionTechnology(component, "Caotongpinban");
        }

        private static bool IsConstructionTechnology(ModelInstance component, string technology)
        {
            var value = component == null ? null : component.GetNamedValue("ConstructionTechnology");
            return value != null && value.ToString() == technology;
        }
    }

    public static class StandardPropertyExtensions
    {
        /// <summary>The instance's named value of the property as a number, or the default when absent.</summary>
        public static double CountIndexGetValue(this ModelInstance instance, StandardProperty property, double defaultValue)
        {
            var value = instance == null || property == null ? null : instance.GetNamedValue(property.Name);
            return value == null ? defaultValue : instance.GetNamedNumber(property.Name);
        }
    }
}
