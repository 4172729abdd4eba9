using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.InitializationCalculators.MenChuangCalculators;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// The elements of components as the door and window calculators read them.
    /// </summary>
    public abstract partial class BaseCalculator
    {
        /// <summary>
        /// The components' elements by Id.
        /// </summary>
        protected ComponentWrappers CalculatorManager
        {
            get { return new ComponentWrappers(RevitModel == null ? null : RevitModel.ModelComponentManager); }
        }

        /// <summary>
        /// The element of a component.
        /// </summary>
        protected IElement GetWrapperElement(ModelInstance component)
        {
            return component == null ? null : component.Instance;
        }

        /// <summary>
        /// The family instances of a component: its element and the element's sub-components; null
        /// when its element is no family instance.
        /// </summary>
        protected FamilyInstanceSet GetFamilyInstanceCollection(ModelInstance component)
        {
            var instance = GetWrapperElement(component) as IFamilyInstance;
            if (instance == null)
            {
                return null;
            }
            var instances = new List<IFamilyInstance> { instance };
            if (instance.Document != null)
            {
                instances.AddRange(instance.GetSubComponentIds().Select(id => instance.Document.GetElement(id)).OfType<IFamilyInstance>());
            }
            return new FamilyInstanceSet(instances);
        }

        /// <summary>
        /// A door value worked out from the door's values (MenChuang); the component's values are
        /// read as set on it. A door value that cannot be worked out (a value missing where the
        /// rule needs it) leaves the result blank.
        /// </summary>
        protected InterResult SafeChecking(CalculatorOptions c, Func<MenChuang, Parameter> rule)
        {
            EnsureComposed();
            var instance = c.CurrentInstance;
            try
            {
                var parameter = rule(new MenChuang(code => GetComponentValue(instance, code)));
                return parameter == null ? InterResult.Blank : new InterResult(ExportCode, parameter.Value);
            }
            catch (InvalidOperationException)
            {
                return InterResult.Blank;
            }
        }

        /// <summary>
        /// Whether a door value is set.
        /// </summary>
        protected static bool Validating(object value)
        {
            return value != null;
        }

        /// <summary>
        /// A parameter value as a number; 0 when it is none.
        /// </summary>
        protected static double Calculate(object value)
        {
            if (value == null)
            {
                return 0.0;
            }
            if (value is string)
            {
                double number;
                return double.TryParse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : 0.0;
            }
            try
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch (InvalidCastException)
            {
                return 0.0;
            }
        }
    }

    /// <summary>
    /// The components of the current model by Id, each as its element's faces.
    /// </summary>
    public class ComponentWrappers
    {
        private readonly BriraLin.RAC.Core.Core.ComponentManager.IModelComponentManager _components;

        public ComponentWrappers(BriraLin.RAC.Core.Core.ComponentManager.IModelComponentManager components)
        {
            _components = components;
        }

        public ComponentWrapper GetComponentWrapper(Guid id)
        {
            return new ComponentWrapper(_components == null ? null : _components.GetComponentInstance(id));
        }
    }

    public class ComponentWrapper
    {
        private readonly ModelInstance _component;

        public ComponentWrapper(ModelInstance component)
        {
            _component = component;
        }

        /// <summary>
        /// The faces of the component's solids.
        /// </summary>
        public IList<IFace> GetFaces()
        {
            return (_component == null ? new List<ISolid>() : BriraLin.RAC.Geometry.GeometryUtils.GetSolids(_component.Instance))
                .SelectMany(s => s.Faces.Cast<IFace>()).ToList();
        }
    }
}
