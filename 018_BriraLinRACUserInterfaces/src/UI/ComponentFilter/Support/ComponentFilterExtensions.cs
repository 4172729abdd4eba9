using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models
{
    /// <summary>
    /// What the component filter reads of the current project model: its layers, its component
    /// instances' property values and the Revit elements' parameters.
    /// </summary>
    public static class ComponentFilterExtensions
    {
        /// <summary>
        /// The layer manager of the active model; null without a model.
        /// </summary>
        public static IProjLayerManager GetProjLayerManager(this IRevitModelManager manager)
        {
            return manager == null || manager.ActiveRevitModel == null ? null : manager.ActiveRevitModel.ProjLayerMgr;
        }

        /// <summary>
        /// The project's layers; none without a layer manager.
        /// </summary>
        public static IList<Layer> GetLayers(this IProjLayerManager manager)
        {
            return manager == null || manager.Layers == null ? new List<Layer>() : manager.Layers;
        }

        /// <summary>
        /// The instance's value of a property, keyed "ByComponentType": the value its element's
        /// parameter of the property's name holds (no value when the parameter is missing or empty).
        /// </summary>
        public static IDictionary<string, FilterPropertyValue> GetPropertyInstance(this ModelInstance instance, PropertyItem property)
        {
            var text = property == null || instance == null ? string.Empty : instance.GetParameter(property.Name).StringValue;
            return new Dictionary<string, FilterPropertyValue> { { "ByComponentType", new FilterPropertyValue(text) } };
        }

        /// <summary>
        /// The element's parameter of the given name, with its value (as displayed, else its text);
        /// null when the element has no such parameter.
        /// </summary>
        public static FilterParameterValue GetPara(this IElement element, string name)
        {
            var parameter = element == null || name == null ? null : element.LookupParameter(name);
            return parameter == null ? null : new FilterParameterValue(parameter.HasValue, parameter.AsValueString() ?? parameter.AsString());
        }
    }

    /// <summary>
    /// A property's values on one instance.
    /// </summary>
    public class FilterPropertyValue
    {
        public FilterPropertyValue(string text)
        {
            Values = string.IsNullOrEmpty(text) ? new List<object>() : new List<object> { text };
        }

        public IList<object> Values { get; private set; }

        /// <summary>
        /// The first value; with orEmpty, an empty text when there is none.
        /// </summary>
        public object ValueAsObject(bool orEmpty)
        {
            return Values.Count > 0 ? Values.First() : (orEmpty ? string.Empty : null);
        }
    }

    /// <summary>
    /// A Revit parameter's value as the filter lists it.
    /// </summary>
    public class FilterParameterValue
    {
        public FilterParameterValue(bool hasValue, object value)
        {
            HasValue = hasValue;
            Value = value;
        }

        public bool HasValue { get; private set; }

        public object Value { get; private set; }
    }
}

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models
{
    using System;
    using System.Globalization;
    using BriraLin.RAC.UserInterfaces.Common.Converters;

    /// <summary>
    /// The value a range bound of the filter shows, back as the number a condition holds.
    /// </summary>
    public static class ComponentFilterUnitExtensions
    {
        /// <summary>
        /// The shown value as a number (an integer or a double property's value); a bound that is
        /// no number throws, as a wrong entry does.
        /// </summary>
        public static object ConvertBack(this UnitDisplayConverter converter, object value, InterfaceType type, bool inHost = false)
        {
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }
}
