/*
 * Keeps named values per model instance as delegates in a weak table, and reads them back as a
 * requested type. A read looks first at values set on the instance itself, then at the first
 * property of that name on the instance's Component key, and otherwise returns the fallback. Each
 * source converts its raw value to the requested type, or yields the fallback when the value is
 * null or cannot be converted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// Named values the deductions hand on between components: a value set on a component (worked
    /// out when read), else the component's calculated result or parameter of that name, else the
    /// fallback.
    /// </summary>
    public static class ValConditions
    {
        /// <summary>
        /// A ConditionalWeakTable keys by object identity and does not keep an owner alive, so an
        /// instance's values go away with the instance.
        /// </summary>
        private static readonly ConditionalWeakTable<object, Dictionary<string, Func<object>>> Values = new ConditionalWeakTable<object, Dictionary<string, Func<object>>>();

        public static void SetValCondition<T>(this ModelInstance owner, string name, Func<T> value)
        {
            // Setting the same name again replaces the earlier delegate. The delegate is stored
            // rather than its result, so it runs again on every read.
            Values.GetOrCreateValue(owner)[name] = () => value();
        }

        public static T GetValCondition<T>(this ModelInstance owner, string name, Func<T> fallback)
        {
            Dictionary<string, Func<object>> values;
            if (owner != null && Values.TryGetValue(owner, out values) && values.ContainsKey(name))
            {
                return Convert<T>(values[name](), fallback);
            }
            return owner == null ? fallback() : owner.Component.GetValCondition(name, fallback);
        }

        public static T GetValCondition<T>(this ComponentKey key, string name, Func<T> fallback)
        {
            var property = key.CommonProperties.Concat(key.SpecialProperties).FirstOrDefault(p => p.Key == name);
            return property == null ? fallback() : Convert(property.Result, fallback);
        }

        private static T Convert<T>(object value, Func<T> fallback)
        {
            if (value is T)
            {
                return (T)value;
            }
            try
            {
                return value == null ? fallback() : (T)System.Convert.ChangeType(value, typeof(T));
            }
            catch (Exception)
            {
                return fallback();
            }
        }
    }
}
