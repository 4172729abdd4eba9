using System;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>Reads the parameters and properties of the objects a calculation is handed.</summary>
        public WrapReflector WrapReflector
        {
            get { return new WrapReflector(); }
        }
    }

    public partial class CalculationOperation
    {
        /// <summary>The component the calculation is run on.</summary>
        public ModelInstance Component { get; set; }
    }

    /// <summary>
    /// The element behind an object a calculation is handed (a component, the calculation run on one,
    /// an element) and its parameters and properties by name.
    /// </summary>
    public class WrapReflector
    {
        /// <summary>The parameter of the object's element by name; null without the element or the parameter.</summary>
        public IParameter GetParameter(object target, string name)
        {
            var element = ElementOf(target);
            return element == null ? null : element.LookupParameter(name);
        }

        /// <summary>
        /// The value of the object's element's parameter by name (a number in the model's units, else
        /// its text), else of the object's readable property by name; null without either.
        /// </summary>
        public object GetParameterValue(object target, string name)
        {
            var parameter = GetParameter(target, name);
            if (parameter != null)
            {
                return parameter.StorageType == StorageType.Double ? (object)parameter.AsDouble()
                    : parameter.StorageType == StorageType.Integer ? (object)parameter.AsInteger() : parameter.AsString();
            }
            var property = target == null ? null : target.GetType().GetProperty(name);
            return property != null && property.CanRead && property.GetIndexParameters().Length == 0 ? property.GetValue(target, null) : null;
        }

        private static IElement ElementOf(object target)
        {
            var operation = target as CalculationOperation;
            if (operation != null)
            {
                target = operation.Component;
            }
            var instance = target as ModelInstance;
            return instance != null ? instance.Instance : target as IElement;
        }
    }

    /// <summary>Rounding of the calculators' amounts.</summary>
    public static partial class Utils
    {
        /// <summary>The value rounded to three decimals (away from zero).</summary>
        public static double Round(double value)
        {
            return Math.Round(value, 3, MidpointRounding.AwayFromZero);
        }
    }
}
