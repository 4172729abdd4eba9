using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.Helper
{
    /// <summary>An area (mm²) that sums others into itself.</summary>
    public class Area
    {
        public Area(double value)
        {
            Value = value;
        }

        /// <summary>A new zero area.</summary>
        public static Area ZERO
        {
            get { return new Area(0.0); }
        }

        public double Value { get; private set; }

        /// <summary>Adds the other area (nothing for none).</summary>
        public bool TrySum(Area other)
        {
            if (other == null)
            {
                return false;
            }
            Value += other.Value;
            return true;
        }
    }

    /// <summary>
    /// A structure layer of a result: the deducted properties of the layer and of its parts.
    /// </summary>
    public class StructureLayer
    {
        public StructureLayer()
        {
            DSLDeductProperty = new LayerDeductProperty();
        }

        public LayerDeductProperty DSLDeductProperty { get; private set; }
    }

    /// <summary>
    /// The deducted quantities of a layer by name, and its parts'.
    /// </summary>
    public class LayerDeductProperty
    {
        private readonly Dictionary<string, Area> _values = new Dictionary<string, Area>();

        public LayerDeductProperty()
        {
            Values = new List<LayerDeductProperty>();
        }

        /// <summary>The parts of the layer.</summary>
        public IList<LayerDeductProperty> Values { get; private set; }

        public Area this[string name]
        {
            get
            {
                Area area;
                return _values.TryGetValue(name, out area) ? area : null;
            }
            set { _values[name] = value; }
        }

        /// <summary>The area of the part.</summary>
        public Area MianJi
        {
            get { return this["MianJi"]; }
        }

        /// <summary>Drops the named quantity.</summary>
        public void RemoveFromValues(string name)
        {
            _values.Remove(name);
        }
    }

    public static class StructureLayerExtensions
    {
        private static readonly ConditionalWeakTable<InterResult, List<StructureLayer>> Layers = new ConditionalWeakTable<InterResult, List<StructureLayer>>();

        /// <summary>The structure layers of the result (none unless a calculation adds them).</summary>
        public static List<StructureLayer> DStrucutureLayer(this InterResult result)
        {
            return Layers.GetValue(result, r => new List<StructureLayer>());
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators
{
    public static class EmptyExtensions
    {
        public static bool NullOrEmpty(this string text)
        {
            return string.IsNullOrEmpty(text);
        }

        public static bool NullOrEmpty<T>(this ICollection<T> items)
        {
            return items == null || items.Count == 0;
        }

        public static bool NullOrEmpty<T>(this T[] items)
        {
            return items == null || items.Length == 0;
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// A special finish panel: which of its six sides have a panel deducted (none here).
    /// </summary>
    public class SPInstance : ModelInstance
    {
        public int[] DeductPanel { get; set; }
    }
}
