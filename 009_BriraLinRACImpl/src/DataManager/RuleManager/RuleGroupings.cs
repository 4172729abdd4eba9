using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Impl.DataManager.RuleManager
{
    /// <summary>
    /// An instance's values for the groupings the calculation rules are written by: its name,
    /// material, construct type and plane position. The model instance carries its name only; the
    /// other values are empty, the value a rule leaves a grouping it does not restrict at.
    /// </summary>
    internal static class RuleGroupings
    {
        private const string Any = "";

        public static string CalculateComponentProperty1(this ModelInstance instance)
        {
            return instance.Name ?? Any;
        }

        public static string CalculateComponentProperty1EtcHasParameter(this ModelInstance instance)
        {
            return Any;
        }

        public static string CalculateComponentProperty2(this ModelInstance instance)
        {
            return Any;
        }

        public static string CalculateComponentProperty2EtcHasParameter(this ModelInstance instance)
        {
            return Any;
        }

        public static string CalculateComponentProperty3(this ModelInstance instance)
        {
            return Any;
        }

        public static string CalculateComponentProperty3EtcHasParameter(this ModelInstance instance)
        {
            return Any;
        }

        public static string CalculateComponentProperty4(this ModelInstance instance)
        {
            return Any;
        }

        public static string CalculateComponentProperty4EtcHasParameter(this ModelInstance instance)
        {
            return Any;
        }
    }
}
