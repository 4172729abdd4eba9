using System;
using System.Collections.Generic;
using System.Globalization;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    /// <summary>The kinds of value a rule adapter reads for its property: its name and its code.</summary>
    public enum ParaType
    {
        Name = 0,
        Code = 1,
    }

    /// <summary>The values a rule adapter read from an element, by the kind of parameter each came from.</summary>
    public class DianGJZB : Dictionary<ParaType, TranslateProperty>
    {
    }

    /// <summary>
    /// The rule adapters of finishes and custom points/faces/lines: the element is checked against
    /// the property this adapter is exported for, its parameters are read into a bag and the bag
    /// becomes the result's sub-properties.
    /// </summary>
    public abstract partial class BasePropAdapter
    {
        private ComponentExportAttribute ExportKey
        {
            get { return (ComponentExportAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ComponentExportAttribute)); }
        }

        /// <summary>The component type this adapter is exported for.</summary>
        protected ComponentType ComponentType
        {
            get { return ExportKey == null ? ComponentType.Null : ExportKey.ComponentType; }
        }

        /// <summary>The code of the property this adapter is exported for.</summary>
        protected string FirmId
        {
            get { return ExportKey == null ? null : ExportKey.Code; }
        }

        /// <summary>Stamps the result with the component type (its number).</summary>
        protected static void ensureComponentType(TranslateProperty result, ComponentType type)
        {
            result.ComponentName = ((int)type).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Whether the element can answer the property of the code for the component type: false
        /// without an element or a definition. Gives the parameter names to read and the codes to
        /// answer under, by kind.
        /// </summary>
        protected bool ValidateElement(ComponentType type, IElement f, IView view, string code, out IDictionary<ParaType, string> parameters, out IDictionary<ParaType, string> parameterKeys)
        {
            parameters = new Dictionary<ParaType, string>();
            parameterKeys = new Dictionary<ParaType, string>();
            PropertyItem item = f == null || ComponentGroupManager == null ? null : ComponentGroupManager.GetProperty(type, code);
            if (item == null)
            {
                return false;
            }
            parameters[ParaType.Name] = item.Name;
            parameters[ParaType.Code] = item.Code;
            parameterKeys[ParaType.Name] = item.Code;
            parameterKeys[ParaType.Code] = item.Code;
            return true;
        }

        /// <summary>Reads the named parameters that hold a value into the bag; false when none does.</summary>
        protected bool GetEleBagData(ComponentType type, IElement f, IView view, IDictionary<ParaType, string> parameters, DianGJZB bag)
        {
            foreach (KeyValuePair<ParaType, string> pair in parameters)
            {
                IParameter parameter = FindParameter(f, pair.Value);
                if (parameter != null && parameter.HasValue)
                {
                    bag[pair.Key] = new TranslateProperty
                    {
                        Name = pair.Value,
                        Text = parameter.StorageType == StorageType.String ? parameter.AsString() : parameter.AsValueString(),
                        Value = ParameterValue(parameter)
                    };
                }
            }
            return bag.Count > 0;
        }

        /// <summary>
        /// Turns the bag into the result: the first value read (by name, else by code) is the
        /// result's own; each value becomes a sub-property under its code.
        /// </summary>
        protected static void CreateEleBagProp(TranslateProperty result, IDictionary<ParaType, string> parameterKeys, DianGJZB bag)
        {
            TranslateProperty first = bag.ContainsKey(ParaType.Name) ? bag[ParaType.Name] : bag.ContainsKey(ParaType.Code) ? bag[ParaType.Code] : null;
            if (first != null)
            {
                result.Name = first.Name;
                result.Text = first.Text;
                result.Value = first.Value;
            }
            foreach (KeyValuePair<ParaType, TranslateProperty> pair in bag)
            {
                string code;
                parameterKeys.TryGetValue(pair.Key, out code);
                result.Add(new TranslateProperty(code) { Name = pair.Value.Name, Text = pair.Value.Text, Value = pair.Value.Value });
            }
        }
    }
}
