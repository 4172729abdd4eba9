using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.Component.Instances;
using Wrapper = BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// What the foundation calculators read: the component's values by code, the request they answer
    /// (the component's element and the product tree it belongs to), and the container of the
    /// component (its element's edges).
    /// </summary>
    public partial class CalculatorOptions
    {
        /// <summary>
        /// The component's value under a code: its result (a number, or its text), else its element's
        /// parameter of that name (a number where it is one, else its text); null without either.
        /// </summary>
        public object GetValue(string code, bool inherited)
        {
            var result = CurrentInstance == null || CurrentInstance.AnalysisStatus == null ? null : CurrentInstance.AnalysisStatus.GetResult(code);
            if (result != null)
            {
                return result.Text ?? (object)result.Value;
            }
            var element = CurrentInstance == null ? null : CurrentInstance.Instance;
            var parameter = element == null ? null : element.LookupParameter(code);
            if (parameter == null)
            {
                return null;
            }
            var text = parameter.AsString();
            return text ?? (object)parameter.AsDouble();
        }

        public CalculationRequest Request
        {
            get { return new CalculationRequest(CurrentInstance); }
        }
    }

    /// <summary>
    /// What a calculation is asked for: the component's element (the model adapter of its Revit
    /// model) and the product tree of the component (its parent's above it).
    /// </summary>
    public class CalculationRequest
    {
        public CalculationRequest(ModelInstance instance)
        {
            Base = new RequestBase(instance);
            Product = instance == null ? null : new ProductTree(instance);
        }

        public RequestBase Base { get; private set; }

        public ProductTree Product { get; private set; }
    }

    public class RequestBase
    {
        public RequestBase(ModelInstance instance)
        {
            Model = new RequestModel(instance);
        }

        public RequestModel Model { get; private set; }
    }

    public class RequestModel
    {
        public RequestModel(ModelInstance instance)
        {
            RevitModel = new RequestRevitModel(instance);
        }

        public RequestRevitModel RevitModel { get; private set; }
    }

    public class RequestRevitModel
    {
        public RequestRevitModel(ModelInstance instance)
        {
            RevitModelAdapter = instance == null ? null : instance.Instance;
        }

        /// <summary>
        /// The component's element.
        /// </summary>
        public object RevitModelAdapter { get; private set; }
    }

    /// <summary>
    /// A component in the tree of the components it belongs to: its parent's node and the family of
    /// its element.
    /// </summary>
    public class ProductTree
    {
        public ProductTree(ModelInstance instance)
        {
            Instance = instance;
        }

        public ModelInstance Instance { get; private set; }

        public object Parent
        {
            get
            {
                var domain = Instance == null || Instance.ParentId == Guid.Empty ? null : Instance.GetDomain();
                var parent = domain == null ? null : domain.GetComponentInstance(Instance.ParentId);
                return parent == null ? null : new ProductTree(parent);
            }
        }

        /// <summary>
        /// The family of the element (none for an element of no family).
        /// </summary>
        public object FamilyInfo
        {
            get
            {
                var instance = Instance == null ? null : Instance.Instance as Wrapper.IFamilyInstance;
                return instance == null || instance.Symbol == null ? null : new FamilyInfo(instance.Symbol);
            }
        }
    }

    /// <summary>
    /// A family type of an element.
    /// </summary>
    public class FamilyInfo
    {
        public FamilyInfo(Wrapper.IFamilySymbol symbol)
        {
            Symbol = symbol;
        }

        public Wrapper.IFamilySymbol Symbol { get; private set; }
    }

    /// <summary>
    /// The component as contained: its element and the edges of the element's solids.
    /// </summary>
    public class ContainedInstance
    {
        public ContainedInstance(ModelInstance instance)
        {
            Host = new ContainerHost(instance == null ? null : instance.Instance);
        }

        public ContainerHost Host { get; private set; }
    }

    public class ContainerHost
    {
        public ContainerHost(Wrapper.IElement element)
        {
            EdgeRep = new EdgeRepresentation(element);
        }

        public EdgeRepresentation EdgeRep { get; private set; }
    }

    /// <summary>
    /// An edge that runs vertically.
    /// </summary>
    public interface IVertical
    {
    }

    /// <summary>
    /// An edge of an element's solid and its midpoint.
    /// </summary>
    public class EdgeRep
    {
        public EdgeRep(Wrapper.IEdge edge)
        {
            Edge = edge;
            MidPoint = edge.Evaluate(0.5);
        }

        public Wrapper.IEdge Edge { get; private set; }

        public Wrapper.XYZ MidPoint { get; private set; }
    }

    internal class VerticalEdgeRep : EdgeRep, IVertical
    {
        public VerticalEdgeRep(Wrapper.IEdge edge)
            : base(edge)
        {
        }
    }

    /// <summary>
    /// The edges of an element's solids.
    /// </summary>
    public class EdgeRepresentation
    {
        private readonly Wrapper.IElement _element;

        public EdgeRepresentation(Wrapper.IElement element)
        {
            _element = element;
        }

        public IEnumerable<EdgeRep> GetAllFiltered(Func<EdgeRep, bool> filter)
        {
            return Drawing.DrawingSolids.Of(_element).SelectMany(s => s.Edges.Cast<Wrapper.IEdge>())
                .Select(e =>
                {
                    var start = e.Evaluate(0.0);
                    var end = e.Evaluate(1.0);
                    var vertical = Math.Abs(start.X - end.X) < 1e-9 && Math.Abs(start.Y - end.Y) < 1e-9;
                    return vertical ? new VerticalEdgeRep(e) : new EdgeRep(e);
                })
                .Where(filter).ToList();
        }
    }
}
