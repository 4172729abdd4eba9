using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        private ComponentData _data;
        private IDictionary<string, IGeometryObject> _products;

        /// <summary>The data of the item calculated: the item, and the values kept for the products deducted from it.</summary>
        public ComponentData Data
        {
            get { return _data ?? (_data = new ComponentData(CurrentInstance)); }
        }

        /// <summary>
        /// The products of the calculation by key (their instance's id): the bodies of the components meeting the
        /// item that are none of its references (components named by a reference kind, ComponentData.MiBanTYPE).
        /// </summary>
        public IDictionary<string, IGeometryObject> Products
        {
            get
            {
                return _products ?? (_products = CurrentModel.GetIntersectComponents(CurrentInstance)
                    .Where(c => c.Instance != null && !Calculate.PropertyAdapter.ComponentData.IsReference(c))
                    .ToDictionary(c => c.Id.ToString(), c => (IGeometryObject)new ProductBody(c.Solid, c.Id.ToString(), Data.Results)));
            }
        }

        /// <summary>The body of the product with the key (its solid, whatever the kind asked; null when none).</summary>
        public IGeometryObject GetGeometryObject(string key, DB.Component.Types.GeometryType type)
        {
            IGeometryObject body;
            return key != null && Products.TryGetValue(key, out body) ? body : null;
        }

        /// <summary>The box of the component (mm).</summary>
        public BodyBox GetDimension(ModelInstance component)
        {
            return BodyBox.Of(component == null || component.Instance == null ? null : component.Solid);
        }

        /// <summary>The key of the product the body is (or was cut from); null when it is none of the products.</summary>
        public string GetActualKey(IGeometryObject body)
        {
            return body != null && body.Key != null && Products.ContainsKey(body.Key) ? body.Key : null;
        }

        /// <summary>Records the product as one deducted from the component.</summary>
        public void AddSubtrahends(string key, ModelInstance component)
        {
            if (!Data.Subtrahends.Contains(key))
            {
                Data.Subtrahends.Add(key);
            }
        }
    }

    public partial class ComponentData
    {
        private readonly IDictionary<string, ProductResult> _results = new Dictionary<string, ProductResult>();
        private readonly IList<string> _subtrahends = new List<string>();

        /// <summary>The kinds of reference a finish is cut by (components whose names start with the kind's name).</summary>
        public enum MiBanTYPE
        {
            TL,
            PLS,
            WCLS,
            YTLS,
            YYTLS,
            BLS
        }

        public const string TL_name = "TL";
        public const string PLS_name = "PLS";
        public const string WCLS_name = "WCLS";
        public const string YTLS_name = "YTLS";
        public const string YYTLS_name = "YYTLS";
        public const string BLS_name = "BLS";

        /// <summary>The item calculated.</summary>
        public ModelInstance Component
        {
            get { return _instance; }
        }

        /// <summary>The values kept for the products, by key.</summary>
        public IDictionary<string, ProductResult> Results
        {
            get { return _results; }
        }

        /// <summary>The keys of the products deducted from the item.</summary>
        public IList<string> Subtrahends
        {
            get { return _subtrahends; }
        }

        /// <summary>The values kept for the product with the key (none kept: an empty result).</summary>
        public ProductResult GetResult(string key)
        {
            ProductResult result;
            return key != null && _results.TryGetValue(key, out result) ? result : new ProductResult();
        }

        /// <summary>The reference kind of the component (its name's, the longest that fits), or null.</summary>
        public static string KindOf(ModelInstance component)
        {
            var name = component == null ? null : component.ComponentDef != null && component.ComponentDef.Name != null ? component.ComponentDef.Name : component.Name;
            return name == null ? null : Enum.GetNames(typeof(MiBanTYPE)).Where(k => name.StartsWith(k, StringComparison.Ordinal)).OrderByDescending(k => k.Length).FirstOrDefault();
        }

        public static bool IsReference(ModelInstance component)
        {
            return KindOf(component) != null;
        }
    }
}
