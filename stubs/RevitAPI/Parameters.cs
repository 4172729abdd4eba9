// A stand-in for the Revit API: element ids, categories, parameters and their definitions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Imitates the Revit API's element ids, categories, parameter definitions and parameters. Each
    /// document makes its categories lazily from BuiltInCategory values, with names taken from a
    /// fixed table. Subcategories get negative ids counting down from -100. A Parameter holds
    /// either a stored value or a computed one. Store checks the storage type and read-only flag,
    /// journals the old value with the document so it can be restored, and then reports the change
    /// through Touch.
    /// </summary>
    public class APIObject : IDisposable
    {
        public virtual bool IsReadOnly => false;
        /// <summary>
        /// In this stub this is always true, even for a deleted element, whereas Revit returns
        /// false once the object is no longer valid.
        /// </summary>
        public virtual bool IsValidObject => true;
        public virtual void Dispose() { }
    }

    public class ElementId : IComparable<ElementId>, IEquatable<ElementId>
    {
        public ElementId(int id) { IntegerValue = id; }
        public ElementId(long id) : this((int)id) { }
        public ElementId(BuiltInCategory id) : this((int)id) { }
        public ElementId(BuiltInParameter id) : this((int)id) { }
        public int IntegerValue { get; }
        public static ElementId InvalidElementId => new ElementId(-1);
        public int Compare(ElementId id) => IntegerValue.CompareTo(id.IntegerValue);
        public int CompareTo(ElementId other) => Compare(other);
        public bool Equals(ElementId other) => !ReferenceEquals(other, null) && other.IntegerValue == IntegerValue;
        public override bool Equals(object obj) => Equals(obj as ElementId);
        public override int GetHashCode() => IntegerValue;
        public override string ToString() => IntegerValue.ToString(CultureInfo.InvariantCulture);
        public static bool operator ==(ElementId a, ElementId b) => ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
        public static bool operator <(ElementId a, ElementId b) => a.IntegerValue < b.IntegerValue;
        public static bool operator >(ElementId a, ElementId b) => a.IntegerValue > b.IntegerValue;
        public static bool operator <=(ElementId a, ElementId b) => a.IntegerValue <= b.IntegerValue;
        public static bool operator >=(ElementId a, ElementId b) => a.IntegerValue >= b.IntegerValue;
    }

    public class Category : APIObject
    {
        internal readonly List<Category> subs = new List<Category>();
        internal Category(ElementId id, string name, Category parent) { Id = id; Name = name; Parent = parent; }
        public ElementId Id { get; }
        public string Name { get; set; }
        public Category Parent { get; }
        /// <summary>
        /// The stub guesses the type from the category's name text, so a name without "Tags",
        /// "Annotation" or "Text" counts as a model category; Revit reads the type from the
        /// category itself.
        /// </summary>
        public CategoryType CategoryType => Name.EndsWith("Tags") || Name.Contains("Annotation") || Name.Contains("Text") ? CategoryType.Annotation : CategoryType.Model;
        public CategoryNameMap SubCategories { get { var m = new CategoryNameMap(); subs.ForEach(s => m.Insert(s.Name, s)); return m; } }
        /// <summary>
        /// A fixed rule here: every model category reports material quantities, whereas in Revit
        /// this varies by category.
        /// </summary>
        public bool HasMaterialQuantities => CategoryType == CategoryType.Model;
        public Material Material { get; set; }
        public static Category GetCategory(Document document, BuiltInCategory categoryId) => document.Settings.Categories.get_Item(categoryId);
        public static Category GetCategory(Document document, ElementId categoryId) => document.Settings.Categories.ById(categoryId);
        private static readonly Dictionary<BuiltInCategory, string> names = new Dictionary<BuiltInCategory, string>
        {
            { BuiltInCategory.OST_Walls, "墙" }, { BuiltInCategory.OST_Floors, "楼板" }, { BuiltInCategory.OST_Levels, "标高" }, { BuiltInCategory.OST_Doors, "门" },
            { BuiltInCategory.OST_Windows, "窗" }, { BuiltInCategory.OST_StructuralColumns, "结构柱" }, { BuiltInCategory.OST_Columns, "柱" },
            { BuiltInCategory.OST_StructuralFraming, "结构框架" }, { BuiltInCategory.OST_Rooms, "房间" }, { BuiltInCategory.OST_Areas, "面积" },
            { BuiltInCategory.OST_Roofs, "屋顶" }, { BuiltInCategory.OST_Ceilings, "天花板" }, { BuiltInCategory.OST_GenericModel, "常规模型" },
            { BuiltInCategory.OST_Stairs, "楼梯" }, { BuiltInCategory.OST_Views, "视图" }, { BuiltInCategory.OST_Lines, "线" }, { BuiltInCategory.OST_Materials, "材质" },
        };
        /// <summary>The category's name in a Chinese-language host for the common ones, else readable: "OST_CableTray" gives "Cable Tray".</summary>
        internal static string NameOf(BuiltInCategory c) => names.TryGetValue(c, out var n) ? n : Regex.Replace(c.ToString().Replace("OST_", "").Replace("_", " "), "(?<=[a-z])(?=[A-Z])", " ");
    }

    public enum CategoryType { Invalid = 0, Model = 1, Annotation = 2, Internal = 3, AnalyticalModel = 4 }

    public class CategoryNameMap : IEnumerable<Category>
    {
        private readonly SortedDictionary<string, Category> map = new SortedDictionary<string, Category>();
        public int Size => map.Count;
        public bool IsEmpty => map.Count == 0;
        public bool Contains(string key) => map.ContainsKey(key);
        public Category get_Item(string key) => map.TryGetValue(key, out var c) ? c : null;
        public bool Insert(string key, Category item) { if (map.ContainsKey(key)) return false; map[key] = item; return true; }
        public IEnumerator<Category> GetEnumerator() => map.Values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The document's categories: one for each built-in category, made on first use, and the subcategories added.</summary>
    public class Categories : APIObject, IEnumerable<Category>
    {
        private readonly Dictionary<int, Category> byId = new Dictionary<int, Category>();
        private int nextSub = -100;
        internal Category ById(ElementId id)
        {
            if (id == null) return null;
            if (byId.TryGetValue(id.IntegerValue, out var c)) return c;
            if (!Enum.IsDefined(typeof(BuiltInCategory), id.IntegerValue) || id.IntegerValue == (int)BuiltInCategory.INVALID) return null;
            var bic = (BuiltInCategory)id.IntegerValue;
            return byId[id.IntegerValue] = new Category(id, Category.NameOf(bic), null);
        }
        public Category get_Item(BuiltInCategory categoryId) => ById(new ElementId(categoryId));
        public Category get_Item(string name) => this.FirstOrDefault(c => c.Name == name);
        public int Size => byId.Count;
        public bool IsEmpty => byId.Count == 0;
        public bool Contains(string name) => get_Item(name) != null;
        /// <summary>
        /// Unlike Revit, this stub does not check whether the parent already has a subcategory of
        /// that name, so duplicates are added; Revit rejects a repeated name with an exception.
        /// </summary>
        public Category NewSubcategory(Category parentCategory, string name)
        {
            var c = new Category(new ElementId(nextSub--), name, parentCategory);
            parentCategory.subs.Add(c); byId[c.Id.IntegerValue] = c;
            return c;
        }
        public IEnumerator<Category> GetEnumerator()
        {
            foreach (BuiltInCategory b in Enum.GetValues(typeof(BuiltInCategory))) if (b != BuiltInCategory.INVALID) get_Item(b);
            return byId.Values.Where(c => c.Parent == null).ToList().GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class CategorySet : ApiArray<Category>
    {
        public bool Insert(Category item) { if (Contains(item)) return false; Append(item); return true; }
        public bool Contains(Category item) => Items.Any(c => c.Id == item.Id);
        public int Erase(Category item) => Items.RemoveAll(c => c.Id == item.Id);
    }

    public class Definition : APIObject
    {
        internal Definition(string name, ParameterType type, BuiltInParameterGroup group) { Name = name; ParameterType = type; ParameterGroup = group; }
        public string Name { get; }
        public ParameterType ParameterType { get; }
        public BuiltInParameterGroup ParameterGroup { get; set; }
        public UnitType UnitType => ParameterType == ParameterType.Length ? UnitType.UT_Length : ParameterType == ParameterType.Area ? UnitType.UT_Area : ParameterType == ParameterType.Volume ? UnitType.UT_Volume : UnitType.UT_Number;
    }

    public class InternalDefinition : Definition
    {
        internal InternalDefinition(string name, ParameterType type, BuiltInParameter bip) : base(name, type, BuiltInParameterGroup.INVALID) { BuiltInParameter = bip; }
        public BuiltInParameter BuiltInParameter { get; }
    }

    public class ExternalDefinition : Definition
    {
        internal ExternalDefinition(string name, ParameterType type, Guid guid) : base(name, type, BuiltInParameterGroup.PG_DATA) { GUID = guid; }
        public Guid GUID { get; }
        /// <summary>
        /// A fixed value in this stub; Revit returns the visibility stored with the definition.
        /// </summary>
        public bool Visible => true;
    }

    /// <summary>
    /// A value of an element under a name and, for the built-in ones, a BuiltInParameter. Computed parameters
    /// (lengths, areas, volumes taken from the element's geometry) are read-only; a set value is undone when the
    /// transaction that set it is rolled back.
    /// </summary>
    public class Parameter : APIObject
    {
        private object value;
        private readonly Func<object> computed;
        internal Parameter(Element owner, Definition definition, StorageType storage, object initial, bool readOnly, Func<object> computedValue = null)
        {
            Element = owner; Definition = definition; StorageType = storage; value = initial; isReadOnly = readOnly || computedValue != null; computed = computedValue;
        }
        private readonly bool isReadOnly;
        public Element Element { get; }
        public Definition Definition { get; }
        public StorageType StorageType { get; }
        public override bool IsReadOnly => isReadOnly;
        public Guid GUID => (Definition as ExternalDefinition)?.GUID ?? throw new Exceptions.InvalidOperationException("The parameter is not shared.");
        /// <summary>
        /// For a parameter that is not built in, the stub derives the id from a hash of its name,
        /// while Revit returns the id of the element that defines the parameter.
        /// </summary>
        public ElementId Id => Definition is InternalDefinition d ? new ElementId(d.BuiltInParameter) : new ElementId(Math.Abs(Definition.Name.GetHashCode() % 1000000) + 1000000);
        public bool HasValue => Value != null;
        internal object Value => computed != null ? computed() : value;
        public double AsDouble() => StorageType == StorageType.Double || StorageType == StorageType.Integer ? Convert.ToDouble(Value ?? 0.0, CultureInfo.InvariantCulture) : 0;
        public int AsInteger() => StorageType == StorageType.Integer ? Convert.ToInt32(Value ?? 0, CultureInfo.InvariantCulture) : 0;
        public string AsString() => StorageType == StorageType.String ? (string)Value : null;
        public ElementId AsElementId() => StorageType == StorageType.ElementId ? (Value as ElementId ?? ElementId.InvalidElementId) : ElementId.InvalidElementId;
        /// <summary>The value as text: lengths in millimetres, areas in m², volumes in m³ (the display units of a metric project).</summary>
        public string AsValueString()
        {
            var v = Value;
            if (v == null) return null;
            switch (StorageType)
            {
                case StorageType.Double:
                    var d = AsDouble();
                    var pt = Definition.ParameterType;
                    if (pt == ParameterType.Length) return UnitUtils.ConvertFromInternalUnits(d, DisplayUnitType.DUT_MILLIMETERS).ToString("0", CultureInfo.InvariantCulture);
                    if (pt == ParameterType.Area) return UnitUtils.ConvertFromInternalUnits(d, DisplayUnitType.DUT_SQUARE_METERS).ToString("0.000", CultureInfo.InvariantCulture) + " m²";
                    if (pt == ParameterType.Volume) return UnitUtils.ConvertFromInternalUnits(d, DisplayUnitType.DUT_CUBIC_METERS).ToString("0.000", CultureInfo.InvariantCulture) + " m³";
                    return d.ToString(CultureInfo.InvariantCulture);
                case StorageType.ElementId:
                    var id = AsElementId();
                    return Element?.Document?.GetElement(id)?.Name ?? id.ToString();
                default: return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }
        public bool Set(double v) => Store(StorageType.Double, v);
        public bool Set(int v) => StorageType == StorageType.Double ? Store(StorageType.Double, (double)v) : Store(StorageType.Integer, v);
        public bool Set(string v) => Store(StorageType.String, v);
        public bool Set(ElementId v) => Store(StorageType.ElementId, v);
        /// <summary>Sets a value from text in the display units of <see cref="AsValueString"/>.</summary>
        public bool SetValueString(string text)
        {
            switch (StorageType)
            {
                case StorageType.String: return Set(text);
                case StorageType.Integer: return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) && Set(i);
                case StorageType.Double:
                    // Only the first number in the text is used, and any unit written after it is
                    // ignored, so "1.2 m" on a length is read as 1.2 mm; Revit takes units written
                    // in the text into account.
                    var m = Regex.Match(text ?? "", @"-?\d+(\.\d+)?");
                    if (!m.Success) return false;
                    var d = double.Parse(m.Value, CultureInfo.InvariantCulture);
                    var pt = Definition.ParameterType;
                    var u = pt == ParameterType.Length ? DisplayUnitType.DUT_MILLIMETERS : pt == ParameterType.Area ? DisplayUnitType.DUT_SQUARE_METERS : pt == ParameterType.Volume ? DisplayUnitType.DUT_CUBIC_METERS : DisplayUnitType.DUT_GENERAL;
                    return Set(UnitUtils.ConvertToInternalUnits(d, u));
                default: return false;
            }
        }
        private bool Store(StorageType st, object v)
        {
            if (st != StorageType) throw new Exceptions.InvalidOperationException("The parameter's storage type is " + StorageType + ".");
            if (isReadOnly) throw new Exceptions.InvalidOperationException("The parameter is read-only.");
            Element?.Document?.Journal(() => { var old = value; return () => value = old; });
            value = v;
            Element?.Document?.Touch(Element.Id, Id);
            return true;
        }
        internal void Init(object v) => value = v;
    }

    public class ParameterSet : ApiArray<Parameter>
    {
        /// <summary>
        /// Always appends and returns true, even for a parameter already in the set, whereas
        /// Revit's set leaves it out and returns false.
        /// </summary>
        public bool Insert(Parameter item) { Append(item); return true; }
        public bool Contains(Parameter item) => Items.Contains(item);
    }
}
