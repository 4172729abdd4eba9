using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// What the other-component calculators read: the source instance's parameters, its Id, the
    /// composite it forms with its children (and that of its define), and its element's parameters
    /// as the product it stands for.
    /// </summary>
    public partial class CalculatorOptions
    {
        public SourceInstance SourceInstance
        {
            get { return new SourceInstance(CurrentInstance); }
        }

        public Guid ID
        {
            get { return CurrentInstance == null ? Guid.Empty : CurrentInstance.Id; }
        }

        public AssociationComponent AssociationComponent
        {
            get { return new AssociationComponent(CurrentInstance); }
        }

        /// <summary>
        /// The composite of the first instance made from the current one's define (its standard).
        /// </summary>
        public AssociationComponent StdComponent
        {
            get
            {
                var domain = CurrentInstance == null || CurrentInstance.ComponentDef == null ? null : CurrentInstance.GetDomain();
                var first = domain == null ? null : domain.GetComponentInstances(CurrentInstance.ComponentDef).FirstOrDefault();
                return new AssociationComponent(first ?? CurrentInstance);
            }
        }

        public DeskProduct DeskProduct
        {
            get { return new DeskProduct(CurrentInstance); }
        }
    }

    /// <summary>
    /// The instance a calculation starts from, read by its element's parameters.
    /// </summary>
    public class SourceInstance
    {
        private readonly ModelInstance _instance;

        public SourceInstance(ModelInstance instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// A parameter of the element as a number (internal units); 0 without it.
        /// </summary>
        public double getProValueToDouble(string name)
        {
            var element = _instance == null ? null : _instance.Instance;
            var parameter = element == null ? null : element.LookupParameter(name);
            return parameter == null ? 0.0 : parameter.AsDouble();
        }

        /// <summary>
        /// The category of the element.
        /// </summary>
        public SubCategory SubCategory
        {
            get
            {
                var element = _instance == null ? null : _instance.Instance;
                return new SubCategory(element == null || element.Category == null ? string.Empty : element.Category.Name);
            }
        }
    }

    public class SubCategory
    {
        public SubCategory(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// A component and its children, as a composite.
    /// </summary>
    public class AssociationComponent
    {
        public AssociationComponent(ModelInstance instance)
        {
            Instance = instance;
        }

        public ModelInstance Instance { get; private set; }

        public IList<ModelInstance> Children
        {
            get
            {
                var domain = Instance == null || Instance.ChildrenIds == null ? null : Instance.GetDomain();
                return domain == null
                    ? new List<ModelInstance>()
                    : Instance.ChildrenIds.Select(domain.GetComponentInstance).Where(i => i != null).ToList();
            }
        }
    }

    /// <summary>
    /// The product a component stands for: its element's parameters by name.
    /// </summary>
    public class DeskProduct
    {
        private readonly ModelInstance _instance;

        public DeskProduct(ModelInstance instance)
        {
            _instance = instance;
        }

        public BriraLin.RAC.Core.Calculate.Entity GetProperty(string name)
        {
            var parameter = _instance == null ? null : _instance.GetParameter(name);
            return new BriraLin.RAC.Core.Calculate.Entity(name, parameter == null ? string.Empty : parameter.Value.ValueText);
        }
    }
}

namespace BriraLin.RAC.Core.Calculate
{
    /// <summary>
    /// A named value as text.
    /// </summary>
    public class Entity
    {
        public Entity(string name, string stringValue)
        {
            Name = name;
            StringValue = stringValue;
        }

        public string Name { get; private set; }

        public string StringValue { get; private set; }
    }
}
