using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService
{
    /// <summary>
    /// What the basic conversion asks of component types, lists and text: another product's part types,
    /// property-set and effect types and type strings, which this product's types do not have.
    /// </summary>
    public static class BasicTranslateExtensions
    {
        public static bool IsPart(this ComponentType type)
        {
            return false;
        }

        public static ComponentType ParseToPSetType(this ComponentType type)
        {
            return ComponentType.None;
        }

        public static ComponentType ParseToEffectType(this ComponentType type)
        {
            return ComponentType.None;
        }

        public static string GetStringValue2(this ComponentType type)
        {
            return string.Empty;
        }

        public static IEnumerable<T> Filter<T>(this IEnumerable<T> items, Func<T, bool> predicate)
        {
            return items.Where(predicate);
        }

        public static bool IsNullOrWhiteSpace(this string text)
        {
            return string.IsNullOrWhiteSpace(text);
        }

        /// <summary>Whether the list (',' ';' '#' between values) holds the value.</summary>
        public static bool ContainValue(this string text, string value)
        {
            return (text ?? string.Empty).Split(',', ';', '#').Any(v => v.Trim() == value);
        }
    }
}
