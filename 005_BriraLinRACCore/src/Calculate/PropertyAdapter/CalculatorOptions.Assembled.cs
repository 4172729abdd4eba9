using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// How a rule item is run: by itself (each value it finds is reported to the user) or with all
    /// the others.
    /// </summary>
    public enum RuleItemRunMode
    {
        RunAll,
        RunByItem,
    }

    /// <summary>
    /// What the assembled-decoration calculators read from the options: the element calculated (as
    /// an element context), the openings inserted in it, the application (its version and its
    /// elements by id), how the rule is run, where a value found is reported to the user, and the
    /// total paving area handed in.
    /// </summary>
    public partial class CalculatorOptions
    {
        private readonly List<string> _messages = new List<string>();

        /// <summary>
        /// The element calculated, as an element context (null without one).
        /// </summary>
        public dynamic InputObj
        {
            get { return ElementContext.Of(CurrentInstance); }
        }

        /// <summary>
        /// The openings (doors, windows, holes ...) inserted in the element calculated, as element
        /// contexts; none when the element hosts none.
        /// </summary>
        public IList<ElementContext> HoleList
        {
            get
            {
                var context = ElementContext.Of(CurrentInstance);
                return context == null ? new List<ElementContext>() : context.Inserts;
            }
        }

        /// <summary>
        /// The application the calculation runs in: its version and its elements by id.
        /// </summary>
        public dynamic InputApp
        {
            get { return new InputApplication(CurrentInstance); }
        }

        /// <summary>
        /// How the rule is run (with all the others by default).
        /// </summary>
        public RuleItemRunMode RunMode { get; set; }

        /// <summary>
        /// The total paving area (拼贴面积) handed in for the element (0 by default).
        /// </summary>
        public double TotlePP { get; set; }

        /// <summary>
        /// The messages reported to the user, in order.
        /// </summary>
        public IList<string> MessagesToUI
        {
            get { return _messages; }
        }

        /// <summary>
        /// Reports a value found on an element to the user.
        /// </summary>
        public void SetMessageToUI(object element, string message)
        {
            _messages.Add(message);
            Trace.TraceInformation(message);
        }
    }

    /// <summary>
    /// The application a calculation runs in, as the assembled-decoration calculators read it.
    /// </summary>
    public class InputApplication
    {
        /// <summary>
        /// The version of Revit the product is built for (its RevitVersion).
        /// </summary>
        public const string RevitVersion = "2014";

        private readonly ModelInstance _instance;

        public InputApplication(ModelInstance instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// The application's version number (a year).
        /// </summary>
        public string Version
        {
            get { return RevitVersion; }
        }

        /// <summary>
        /// The application's model: its elements by id.
        /// </summary>
        public InputApplication RaCApplication
        {
            get { return this; }
        }

        /// <summary>
        /// The element of the model with the id among those of the component type (any element of
        /// the calculated element's document when the type has none); null when there is none.
        /// </summary>
        public ElementContext FindElement(int id, ComponentType type)
        {
            var domain = _instance == null ? null : _instance.GetDomain();
            var elements = domain == null ? Enumerable.Empty<IElement>() : domain.GetRevitElementsByType(type) ?? Enumerable.Empty<IElement>();
            var element = elements.FirstOrDefault(e => e != null && e.Id != null && e.Id.IntegerValue == id);
            return element == null ? null : new ElementContext(element);
        }
    }

    /// <summary>
    /// An element as the assembled-decoration calculators read it: its family and type name, its
    /// id, its values by name (Properties.Item(name).Value), its host and the elements inserted in
    /// it.
    /// </summary>
    public class ElementContext
    {
        public ElementContext(IElement element)
        {
            Element = element;
        }

        public static ElementContext Of(ModelInstance instance)
        {
            return instance == null || instance.Instance == null ? null : new ElementContext(instance.Instance);
        }

        public IElement Element { get; private set; }

        /// <summary>
        /// The element's id (its integer value).
        /// </summary>
        public int Id
        {
            get { return Element.Id == null ? 0 : Element.Id.IntegerValue; }
        }

        /// <summary>
        /// "family:type": the family's name and the type's name (the element's name for an element
        /// of no family).
        /// </summary>
        public string FamilyTypeName
        {
            get
            {
                var instance = Element as IFamilyInstance;
                var symbol = instance == null ? null : instance.Symbol;
                if (symbol != null && symbol.Family != null)
                {
                    return symbol.Family.Name + ":" + symbol.Name;
                }
                var type = Element.Document == null || Element.GetTypeId() == null ? null : Element.Document.GetElement(Element.GetTypeId());
                return type == null ? Element.Name : type.Name;
            }
        }

        /// <summary>
        /// Whether the element is a wall.
        /// </summary>
        public bool IsWall
        {
            get { return Element is IWall; }
        }

        /// <summary>
        /// The element's values by name.
        /// </summary>
        public ElementProperties Properties
        {
            get { return new ElementProperties(Element); }
        }

        /// <summary>
        /// The element hosting this one (a door's wall); null without a host.
        /// </summary>
        public ElementContext HostObj
        {
            get
            {
                var instance = Element as IFamilyInstance;
                return instance == null || instance.Host == null ? null : new ElementContext(instance.Host);
            }
        }

        /// <summary>
        /// The element's solids with volume (those of its instance geometry included).
        /// </summary>
        public IList<ISolid> Solids
        {
            get
            {
                var solids = new List<ISolid>();
                CollectSolids(Element.get_Geometry(), solids);
                return solids;
            }
        }

        /// <summary>
        /// The element's box (null without one).
        /// </summary>
        public IBoundingBoxXYZ Box
        {
            get { return Element.get_BoundingBox(null); }
        }

        /// <summary>
        /// The element's location line (null when it is not located by a line).
        /// </summary>
        public ICurve LocationCurve
        {
            get
            {
                var location = Element.Location as ILocationCurve;
                return location == null ? null : location.Curve;
            }
        }

        private static void CollectSolids(IGeometryElement geometry, IList<ISolid> solids)
        {
            if (geometry == null)
            {
                return;
            }
            foreach (var geometryObject in geometry)
            {
                var solid = geometryObject as ISolid;
                if (solid != null && solid.Volume > 0.0)
                {
                    solids.Add(solid);
                }
                var instance = geometryObject as IGeometryInstance;
                if (instance != null)
                {
                    CollectSolids(instance.GetInstanceGeometry(), solids);
                }
            }
        }

        /// <summary>
        /// The elements inserted in this one (openings, doors, windows ...); none when it hosts
        /// none.
        /// </summary>
        public IList<ElementContext> Inserts
        {
            get
            {
                var host = Element as IHostObject;
                var ids = host == null ? null : host.FindInserts(true, true, true, true);
                if (ids == null || Element.Document == null)
                {
                    return new List<ElementContext>();
                }
                return ids.Select(id => Element.Document.GetElement(id)).Where(e => e != null)
                    .Select(e => new ElementContext(e)).ToList();
            }
        }
    }

    /// <summary>
    /// An element's values by name.
    /// </summary>
    public class ElementProperties
    {
        private readonly IElement _element;

        public ElementProperties(IElement element)
        {
            _element = element;
        }

        /// <summary>
        /// The value of the element's parameter of that name (its value is null without one).
        /// </summary>
        public ElementProperty Item(string name)
        {
            var parameter = _element == null ? null : _element.LookupParameter(name);
            if (parameter == null)
            {
                return new ElementProperty(null);
            }
            if (parameter.StorageType == StorageType.String)
            {
                return new ElementProperty(parameter.AsString());
            }
            if (parameter.StorageType == StorageType.Integer)
            {
                return new ElementProperty((double)parameter.AsInteger());
            }
            return new ElementProperty(parameter.AsDouble());
        }
    }

    public class ElementProperty
    {
        public ElementProperty(object value)
        {
            Value = value;
        }

        /// <summary>
        /// The value: a number (double) or a text.
        /// </summary>
        public dynamic Value { get; private set; }
    }
}
