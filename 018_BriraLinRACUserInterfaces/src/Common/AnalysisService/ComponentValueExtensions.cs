using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.Common.AnalysisService
{
    /// <summary>
    /// A value of a component as the expressions read it: its name, its value and the collection it is in.
    /// </summary>
    public class ComponentPropertyEntry
    {
        public string Name { get; set; }

        public object Value { get; set; }

        public PropertyCollection PropertyCollection { get; set; }
    }

    /// <summary>
    /// The collection of values a value is in (its kind, e.g. width).
    /// </summary>
    public class PropertyCollection
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// What the expressions read of a component (a model component's values: its results, else its element's
    /// parameters), of its properties and of the deduction rules.
    /// </summary>
    public static class ComponentValueExtensions
    {
        // The names a width parameter goes by.
        private static readonly string[] WidthNames = { "width", "Width", "宽度", "b" };

        /// <summary>
        /// The model object of the type linked to the instance: a model component is its own.
        /// </summary>
        public static T GetModel<T>(this ModelInstance instance) where T : class
        {
            return instance as T;
        }

        /// <summary>
        /// The component's value under the name (its result, else its element's parameter); null without one.
        /// </summary>
        public static dynamic GetProperty(this ComponentInstance component, string name)
        {
            var model = component as ModelInstance;
            return model == null ? null : model.GetPropertyValue<object>(name, null);
        }

        /// <summary>
        /// The value of the first of the component's element's parameters that matches; null without one. A
        /// width parameter is in the width collection; every other is in a collection of its own name.
        /// </summary>
        public static dynamic GetProperty(this ComponentInstance component, Func<ComponentPropertyEntry, bool> match)
        {
            var entry = Entries(component).FirstOrDefault(match);
            return entry == null ? null : entry.Value;
        }

        public static object GetPropertySetValue(this ComponentInstance component, string name)
        {
            return component.GetProperty(name);
        }

        public static double GetLength(this ComponentInstance component)
        {
            return Number(component.GetProperty("LENGTH"));
        }

        public static double GetHeight(this ComponentInstance component)
        {
            return Number(component.GetProperty("height"));
        }

        public static double GetWidth(this ComponentInstance component)
        {
            return Number(component.GetProperty(entry => entry.PropertyCollection != null && entry.PropertyCollection.Name == "width"));
        }

        public static double GetDepth(this ComponentInstance component)
        {
            return Number(component.GetProperty("depth"));
        }

        public static object GetArea(this ComponentInstance component)
        {
            return component.GetProperty("AREA");
        }

        public static object GetVolume(this ComponentInstance component)
        {
            return component.GetProperty("VOLUME");
        }

        /// <summary>
        /// The text as a number (0 for none or text that is no number).
        /// </summary>
        public static double ConvertStringToDouble(this string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0.0;
        }

        /// <summary>
        /// A property's expression: its own value (the token of its code); its default expression the same.
        /// </summary>
        public static string GetExpression(this ComponentProperty property)
        {
            return "{" + property.Code + "}";
        }

        public static string GetDefaultExpression(this ComponentProperty property)
        {
            return property.GetExpression();
        }

        /// <summary>
        /// The item of the property's part of the name.
        /// </summary>
        public static PropertyItem GetPropertyItem(this ComponentProperty property, string name)
        {
            return new PropertyItem(name) { Name = name };
        }

        /// <summary>
        /// A deduction rule's expression: the quantity it deducts (the token of its code).
        /// </summary>
        public static string GetExpression(this DeductionRuleItem rule)
        {
            return "{" + rule.InterQtyCode + "}";
        }

        private static IEnumerable<ComponentPropertyEntry> Entries(ComponentInstance component)
        {
            var model = component as ModelInstance;
            var parameters = model == null || model.Instance == null ? null : model.Instance.Parameters;
            if (parameters == null)
            {
                yield break;
            }
            foreach (IParameter parameter in parameters)
            {
                var name = parameter.Definition.Name;
                yield return new ComponentPropertyEntry
                {
                    Name = name,
                    Value = parameter.AsString() ?? (object)parameter.AsDouble(),
                    PropertyCollection = new PropertyCollection { Name = WidthNames.Contains(name) ? "width" : name }
                };
            }
        }

        private static double Number(object value)
        {
            if (value == null)
            {
                return 0.0;
            }
            var text = value as string;
            return text != null ? text.ConvertStringToDouble() : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }
}
