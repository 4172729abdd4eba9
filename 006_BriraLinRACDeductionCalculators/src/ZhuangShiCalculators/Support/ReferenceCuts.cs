using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The references a finish's products are cut by: the components of a reference kind (those whose names
    /// start with the kind's name, ComponentData.MiBanTYPE), their bodies and the finish's parts in them.
    /// </summary>
    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>The bodies the calculator cut from the products (kept, not output).</summary>
        protected readonly ConcurrentBag<IGeometryObject> Products = new ConcurrentBag<IGeometryObject>();

        /// <summary>The reference that cut, by its key.</summary>
        protected readonly ConcurrentDictionary<string, List<IGeometryObject>> EffectEntities = new ConcurrentDictionary<string, List<IGeometryObject>>();

        /// <summary>The bodies of the model's references, by kind (every kind, empty when the model has none of it).</summary>
        protected IDictionary<string, IList<IGeometryObject>> RefDataDictionary
        {
            get
            {
                var references = System.Enum.GetNames(typeof(ComponentData.MiBanTYPE)).ToDictionary(k => k, k => (IList<IGeometryObject>)new List<IGeometryObject>());
                foreach (var component in CurrentModel.Instances.Where(c => c.Instance != null && c.Solid != null))
                {
                    var kind = ComponentData.KindOf(component);
                    if (kind != null)
                    {
                        references[kind].Add(new ProductBody(component.Solid, component.Id.ToString(), new Dictionary<string, ProductResult>()));
                    }
                }
                return references;
            }
        }

        /// <summary>Whether the component is one a calculation handles: there, and its element still in the model.</summary>
        protected bool IsControl(ModelInstance component)
        {
            return component != null && !component.IsDeleted;
        }

        /// <summary>The item's parts inside the references of the kind.</summary>
        protected IList<IGeometryObject> GetMiBanCalcFaceByRefGeoFilter(CalculatorOptions i, ComponentData.MiBanTYPE kind, GeometryType type)
        {
            var item = i.Data.Component;
            var parts = new List<IGeometryObject>();
            if (item == null || item.Instance == null || item.Solid == null)
            {
                return parts;
            }
            var body = new ProductBody(item.Solid, item.Id.ToString(), i.Data.Results);
            foreach (var reference in RefDataDictionary[kind.ToString()])
            {
                IList<IGeometryObject> cut, pieces;
                if (reference.TryCut(false, body, out cut, out pieces))
                {
                    parts.AddRange(cut);
                }
            }
            return parts;
        }

        /// <summary>Whether the body meets any of the parts.</summary>
        protected bool Intersects(IList<IGeometryObject> parts, IGeometryObject body)
        {
            IList<IGeometryObject> cut, pieces;
            return parts.Any(p => p.TryCut(false, body, out cut, out pieces));
        }

        /// <summary>The references of the kind that meet the item, with their keys, as one group.</summary>
        protected List<List<System.Tuple<string, IGeometryObject>>> GetQualifiedZhunGeometry(CalculatorOptions i, GeometryType type, string kind)
        {
            var box = i.GetDimension(i.Data.Component);
            IList<IGeometryObject> references;
            var group = RefDataDictionary.TryGetValue(kind, out references)
                ? references.Where(r => !r.Boundingbox.Difference(box).IsEmpty).Select(r => System.Tuple.Create(r.Key, r)).ToList()
                : new List<System.Tuple<string, IGeometryObject>>();
            return new List<List<System.Tuple<string, IGeometryObject>>> { group };
        }
    }

    public static class ZhunGeometries
    {
        /// <summary>For each box, every reference of the groups, the nearest (by the boxes' centres) first.</summary>
        public static List<List<System.Tuple<string, IGeometryObject>>> GetClosestZhunGeometry(this List<List<System.Tuple<string, IGeometryObject>>> groups, IList<BodyBox> centers)
        {
            var references = groups.SelectMany(g => g).ToList();
            return centers.Select(c => references.OrderBy(r => r.Item2.Boundingbox.Center.DistanceTo(c.Center)).ToList()).ToList();
        }
    }
}
