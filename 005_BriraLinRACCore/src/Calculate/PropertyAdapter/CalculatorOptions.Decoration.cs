using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// What the decoration calculators read: the calculation context (the component and its
    /// document), its type, the main component, the units calculated (its element and those of its
    /// children), its parameters by name, the components of a define, the height range of the
    /// component, the factors loaded with its parameters, the project results handed in (none by
    /// default) and the services of the calculation.
    /// </summary>
    public partial class CalculatorOptions
    {
        private IDictionary<string, object> _factorDictionary;

        public ComponentType ComponentType
        {
            get { return CurrentInstance == null ? ComponentType.Null : CurrentInstance.ComponentType; }
        }

        public ModelInstance MainComponent
        {
            get { return CurrentInstance; }
        }

        public IList<CalUnit> CalUnits
        {
            get
            {
                var units = new List<CalUnit>();
                if (CurrentInstance == null)
                {
                    return units;
                }
                units.Add(new CalUnit(CurrentInstance));
                var domain = CurrentInstance.GetDomain();
                if (domain != null && CurrentInstance.ChildrenIds != null)
                {
                    units.AddRange(CurrentInstance.ChildrenIds.Select(domain.GetComponentInstance)
                        .Where(i => i != null && i.Instance != null).Select(i => new CalUnit(i)));
                }
                return units;
            }
        }

        /// <summary>
        /// The value of a parameter of the component's element (as displayed); null without one.
        /// </summary>
        public string GetParameterValue(string name)
        {
            var element = CurrentInstance == null ? null : CurrentInstance.Instance;
            var parameter = element == null ? null : element.LookupParameter(name);
            return parameter == null ? null : parameter.AsValueString() ?? parameter.AsString();
        }

        /// <summary>
        /// The components of the current model made from a define.
        /// </summary>
        public IList<ModelInstance> GetDependencyInstances(Guid defineId)
        {
            var domain = CurrentInstance == null ? null : CurrentInstance.GetDomain();
            var define = domain == null ? null : domain.GetComponentDefine(defineId);
            return define == null ? new List<ModelInstance>() : domain.GetComponentInstances(define);
        }

        /// <summary>
        /// The heights the component spans (its element's box, internal units).
        /// </summary>
        public LevelRange GetLevelRange()
        {
            var box = CurrentInstance == null || CurrentInstance.Instance == null ? null : CurrentInstance.Instance.get_BoundingBox(null);
            return box == null ? new LevelRange(0.0, 0.0) : new LevelRange(box.Min.Z, box.Max.Z);
        }

        /// <summary>
        /// The factors loaded with the component's parameters, by name (Wall, Room: the defines the
        /// minimum quantities are taken from); empty unless loaded.
        /// </summary>
        public IDictionary<string, object> FactorDictionary
        {
            get { return _factorDictionary ?? (_factorDictionary = new Dictionary<string, object>()); }
            set { _factorDictionary = value; }
        }

        /// <summary>
        /// The project results handed to the calculation; none unless set.
        /// </summary>
        public object ResultJArray { get; set; }

        /// <summary>
        /// The result database services handed to the calculation; none unless set.
        /// </summary>
        public object RDBServices { get; set; }

        public RevitCalculateContext RevitCalculateContext
        {
            get { return new RevitCalculateContext(); }
        }
    }

    /// <summary>
    /// The services of a calculation: the parts exported for a contract.
    /// </summary>
    public class RevitCalculateContext
    {
        public T Resolve<T>()
        {
            return MefContainer.Container.GetExportedValue<T>();
        }
    }

    public class LevelRange
    {
        public LevelRange(double min, double max)
        {
            Min = min;
            Max = max;
        }

        public double Min { get; private set; }
        public double Max { get; private set; }
    }

    /// <summary>
    /// One unit calculated: a component and its element, the element's location and box.
    /// </summary>
    public class CalUnit
    {
        public CalUnit(ModelInstance instance)
        {
            Instance = instance;
        }

        public ModelInstance Instance { get; private set; }

        public IElement Element
        {
            get { return Instance == null ? null : Instance.Instance; }
        }

        public ILocation Location
        {
            get { return Element == null ? null : Element.Location; }
        }

        /// <summary>
        /// The unit's data by kind (its transform, reference line, user height).
        /// </summary>
        public CalUnitParameters Parameters
        {
            get { return new CalUnitParameters(Element); }
        }

        /// <summary>
        /// Where the unit stands: its location point, or the start of its location curve; null without.
        /// </summary>
        public XYZ Position
        {
            get
            {
                var point = Location as ILocationPoint;
                var curve = Location as ILocationCurve;
                return point != null ? point.Point : curve != null ? curve.Curve.GetEndPoint(0) : null;
            }
        }

        /// <summary>
        /// Whether the unit's element is a wall of the building.
        /// </summary>
        public bool IsBuildingWall
        {
            get { return Element is IWall; }
        }

        /// <summary>
        /// The elements inserted in the unit's element (doors, windows, openings, embedded walls).
        /// </summary>
        public IList<IElement> InserterServices
        {
            get
            {
                var host = Element as IHostObject;
                return host == null ? new List<IElement>() : host.FindInserts(true, false, true, true)
                    .Select(id => Element.Document.GetElement(id)).Where(e => e != null).ToList();
            }
        }

        public CalUnitBox Box
        {
            get
            {
                var box = Element == null ? null : Element.get_BoundingBox(null);
                return box == null ? new CalUnitBox(XYZ.Zero, XYZ.Zero) : new CalUnitBox(box.Min, box.Max);
            }
        }
    }

    /// <summary>
    /// The box of a unit (internal units) and its plan rectangle.
    /// </summary>
    public class CalUnitBox
    {
        public CalUnitBox(XYZ min, XYZ max)
        {
            Min = min;
            Max = max;
        }

        public XYZ Min { get; private set; }
        public XYZ Max { get; private set; }

        public PlanRectangle WxlOnly
        {
            get { return new PlanRectangle((Max.X - Min.X) * (Max.Y - Min.Y)); }
        }

        public double VolumeOfCube()
        {
            return (Max.X - Min.X) * (Max.Y - Min.Y) * (Max.Z - Min.Z);
        }
    }

    public class PlanRectangle
    {
        public PlanRectangle(double area)
        {
            Area = area;
        }

        public double Area { get; private set; }
    }
}
