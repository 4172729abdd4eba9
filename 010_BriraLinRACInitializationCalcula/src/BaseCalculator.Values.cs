using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Reflection;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// Values of components the calculators read by code: a property set on the instance (by hand,
    /// then by the adapters), else on its define, else the instance's calculated result; a value
    /// "of" a component named by its code is read from the define of that name.
    /// </summary>
    public abstract partial class BaseCalculator
    {
        /// <summary>
        /// The name a calculator puts the value under that it takes from the component's parameters.
        /// </summary>
        protected const string P_GUESS1 = "P_GUESS1";

        /// <summary>
        /// The code this calculator is exported under (the property it computes); null when it has
        /// no export.
        /// </summary>
        protected string ExportCode
        {
            get
            {
                var export = GetType().GetCustomAttributes(typeof(ComponentExportAttribute), false).Cast<ComponentExportAttribute>().FirstOrDefault();
                return export == null ? null : export.Code;
            }
        }

        /// <summary>
        /// The value the component's parameters give for the property this calculator computes: the
        /// value set on the component under its code; without one, the measure of its geometry the
        /// code names (Vm its volume in mm³, SC the area of its side faces in mm²); null otherwise.
        /// </summary>
        protected object GetParameterDataSource(ModelInstance data)
        {
            EnsureComposed();
            var code = ExportCode;
            var value = code == null ? null : GetComponentValue(data, code);
            if (value != null)
            {
                return value.Text ?? (object)value.Value;
            }
            var geometry = data == null ? null : GeometryManager.GetGeometry(data);
            var solid = geometry == null ? null : geometry.GetOriginalSolid();
            if (solid == null)
            {
                return null;
            }
            if (code == CnPropertyName.Vm)
            {
                return FeetUtils.ToMm3(solid.Volume, 8);
            }
            if (code == CnPropertyName.SC)
            {
                var point = geometry as BriraLin.RAC.Geometry.Core.IPointComponentGeometry;
                return point == null || point.SideFaces == null ? (object)null : FeetUtils.ToMm2(point.SideFaces.Sum(f => f.Area), 10);
            }
            return null;
        }

        /// <summary>
        /// A calculator made by hand (not by the factory) gets its services from the container.
        /// </summary>
        protected void EnsureComposed()
        {
            if (GeometryManager == null && BriraLin.Framework.MefContainer.Container != null)
            {
                BriraLin.Framework.MefContainer.Container.SatisfyImportsOnce(this);
            }
        }

        /// <summary>
        /// The value of the property this calculator is exported for, as the component's parameters
        /// give it (GetParameterDataSource); blank when they give none.
        /// </summary>
        public virtual InterResult Calculate(CalculatorOptions c)
        {
            var value = GetParameterDataSource(c.CurrentInstance);
            if (value == null)
            {
                return InterResult.Blank;
            }
            return value is string ? new InterResult(ExportCode, (string)value) : new InterResult(ExportCode, Convert.ToDouble(value));
        }

        /// <summary>
        /// The number of positions (所属部位) the component has: 1 with a host, else 0.
        /// </summary>
        protected double CalcSsbhAmount(CalculatorOptions c)
        {
            EnsureComposed();
            return string.IsNullOrEmpty(GetSsbh(c.CurrentInstance)) ? 0.0 : 1.0;
        }

        protected MultipleResult GetNullableValue(string code)
        {
            return GetNullableValue(CurrentCalculatedInstance, code);
        }

        /// <summary>
        /// The value under a code of the component named owner (its define).
        /// </summary>
        protected MultipleResult GetNullableValue(string owner, string code)
        {
            var result = new MultipleResult();
            result.AppendResult(GetDefineValue(FindDefine(owner), code), false);
            return result;
        }

        protected MultipleResult GetNullableValue(ModelInstance instance, string code)
        {
            var result = new MultipleResult();
            result.AppendResult(GetComponentValue(instance, code), false);
            return result;
        }

        /// <summary>
        /// The value under a code of the instance; without one, of the component named owner.
        /// </summary>
        protected MultipleResult GetNullableValue(ModelInstance instance, string owner, string code)
        {
            var result = new MultipleResult();
            result.AppendResult(GetDefineValue(FindDefine(owner), code), false);
            result.AppendResult(GetComponentValue(instance, code), false);
            return result;
        }

        protected MultipleResult GetNullableValue(CalculatorOptions options, string code)
        {
            return GetNullableValue(options.CurrentInstance, code);
        }

        protected MultipleResult GetNullableValue(CalculatorOptions options, string owner, string code)
        {
            return GetNullableValue(options.CurrentInstance, owner, code);
        }

        /// <summary>
        /// A switch (…_ACTION) of the component named owner, as its index-th instance has it (the
        /// define's where the instance has none).
        /// </summary>
        protected MultipleResult GetNullableValueByAction(int index, string owner, string code)
        {
            var define = FindDefine(owner);
            var domain = RevitModel == null ? null : RevitModel.ModelComponentManager;
            var instances = define == null || domain == null ? null : domain.GetComponentInstances(define);
            var instance = instances != null && index >= 0 && index < instances.Count ? instances[index] : null;
            var result = new MultipleResult();
            result.AppendResult(GetDefineValue(define, code), false);
            result.AppendResult(GetComponentValue(instance, code), false);
            return result;
        }

        /// <summary>
        /// A switch (…_ACTION) of the instance (or of the component named owner) as a number; 0 when
        /// it is not set.
        /// </summary>
        protected int GetNullableValueByAction(ModelInstance instance, string owner, string code)
        {
            var result = GetNullableValue(instance, owner, code);
            return result.IsSuccess ? (int)Math.Round(NumberConvert(result.FormattedValue)) : 0;
        }

        /// <summary>
        /// A value rounded to three decimals.
        /// </summary>
        protected static double Round(double value)
        {
            return Math.Round(value, 3, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// The number a text gives; 0 when it gives none.
        /// </summary>
        protected static double NumberConvert(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0.0;
        }

        /// <summary>
        /// The instance being calculated, for the values read without options.
        /// </summary>
        protected ModelInstance CurrentCalculatedInstance { get; set; }

        /// <summary>
        /// The value under a code of an instance: set on it, else on its define, else its result;
        /// null when there is none.
        /// </summary>
        protected InterResult GetComponentValue(ModelInstance instance, string code)
        {
            if (instance == null || string.IsNullOrEmpty(code))
            {
                return null;
            }
            var properties = RevitModel == null ? null : RevitModel.ComponentPropertyMgr;
            if (properties != null)
            {
                foreach (var isManual in new[] { true, false })
                {
                    var map = properties.GetInstancePropertyMap(instance.Id, isManual);
                    var found = ToResult(map == null ? null : map.GetProfessionProperty(code));
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            var defineValue = GetDefineValue(instance.ComponentDef, code);
            if (defineValue != null)
            {
                return defineValue;
            }
            var calculated = instance.AnalysisStatus == null ? null : instance.AnalysisStatus.GetResult(code);
            return calculated == null ? null : new InterResult(calculated);
        }

        private InterResult GetDefineValue(ComponentDefine define, string code)
        {
            var properties = RevitModel == null ? null : RevitModel.ComponentPropertyMgr;
            if (define == null || properties == null)
            {
                return null;
            }
            foreach (var isManual in new[] { true, false })
            {
                var map = properties.GetDefinePropertyMap(define.Id, isManual);
                var found = ToResult(map == null ? null : map.GetProfessionProperty(code));
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private ComponentDefine FindDefine(string code)
        {
            var domain = RevitModel == null || string.IsNullOrEmpty(code) ? null : RevitModel.ModelComponentManager;
            return domain == null ? null : domain.GetAllComponentDefines().FirstOrDefault(d => d.Code == code);
        }

        private static InterResult ToResult(ProfessionProperty property)
        {
            if (property == null)
            {
                return null;
            }
            return property.IsValueFromText && property.Text != null
                ? new InterResult(property.Code, property.Text)
                : new InterResult(property.Code, property.Value);
        }
    }
}
