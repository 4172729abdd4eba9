using System;
using System.Globalization;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>The names of a wall's values the slab deductions read.</summary>
    public static class WTWall
    {
        public static class PropertyCategory
        {
            public static class WallThickness
            {
                public const string Name = "WallThickness";
            }
        }

        public static class ArgumentCategory
        {
            public static class ARG_IsExterior
            {
                public const string Name = "IsExterior";
            }
        }
    }

    /// <summary>The family of structural walls.</summary>
    public static class WTStructWall
    {
        public static class PropertyCategory
        {
            public const string Name = "结构墙";
        }
    }

    public static class InstanceParameterValues
    {
        /// <summary>The instance's named value as T (T's default when it has none).</summary>
        public static T Parameter<T>(this ModelInstance instance, string name)
        {
            var value = instance.GetNamedValue(name);
            return value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
