// A stand-in for the Revit API: extensible storage (schemas, fields, entities kept on elements).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public enum AccessLevel { Public = 1, Vendor = 2, Application = 3 }
    public enum ContainerType { Simple = 0, Array = 1, Map = 2 }

    public class Field : APIObject
    {
        internal Field(Schema s, FieldBuilder b) { Schema = s; FieldName = b.name; ValueType = b.valueType; KeyType = b.keyType; ContainerType = b.container; UnitType = b.unitType; Documentation = b.doc ?? ""; }
        public Schema Schema { get; }
        public string FieldName { get; }
        public Type ValueType { get; }
        public Type KeyType { get; }
        public ContainerType ContainerType { get; }
        public UnitType UnitType { get; }
        public string Documentation { get; }
        /// <summary>Lengths, areas and volumes take display units of their kind; other fields none.</summary>
        public bool CompatibleDisplayUnitType(DisplayUnitType displayUnitType)
        {
            var s = displayUnitType.ToString();
            switch (UnitType)
            {
                case UnitType.UT_Length: return s.EndsWith("METERS") && !s.Contains("SQUARE") && !s.Contains("CUBIC") || s.StartsWith("DUT_DECIMAL_");
                case UnitType.UT_Area: return s.Contains("SQUARE");
                case UnitType.UT_Volume: return s.Contains("CUBIC") || displayUnitType == DisplayUnitType.DUT_LITERS;
                case UnitType.UT_Angle: return displayUnitType == DisplayUnitType.DUT_DECIMAL_DEGREES;
                default: return displayUnitType == DisplayUnitType.DUT_UNDEFINED;
            }
        }
    }

    public class FieldBuilder : APIObject
    {
        internal string name, doc; internal Type valueType, keyType; internal ContainerType container; internal UnitType unitType = UnitType.UT_Undefined;
        public FieldBuilder SetDocumentation(string documentation) { doc = documentation; return this; }
        public FieldBuilder SetUnitType(UnitType unitType) { this.unitType = unitType; return this; }
    }

    /// <summary>The schemas made in this session, by GUID.</summary>
    public class Schema : APIObject
    {
        private static readonly Dictionary<Guid, Schema> all = new Dictionary<Guid, Schema>();
        internal readonly List<Field> fields = new List<Field>();
        internal Schema(SchemaBuilder b)
        {
            GUID = b.guid; SchemaName = b.name; VendorId = b.vendor ?? ""; Documentation = b.doc ?? ""; ReadAccessLevel = b.read; WriteAccessLevel = b.write;
            foreach (var f in b.fields) fields.Add(new Field(this, f));
            all[GUID] = this;
        }
        public Guid GUID { get; }
        public string SchemaName { get; }
        public string VendorId { get; }
        public string Documentation { get; }
        public AccessLevel ReadAccessLevel { get; }
        public AccessLevel WriteAccessLevel { get; }
        public IList<Field> ListFields() => fields.ToList();
        public Field GetField(string name) => fields.FirstOrDefault(f => f.FieldName == name);
        /// <summary>
        /// Fixed true in this stub whatever the access levels and vendor, unlike Revit, which
        /// denies access to Vendor or Application schemas when the caller's vendor or add-in does
        /// not match.
        /// </summary>
        public bool ReadAccessGranted() => true;
        public bool WriteAccessGranted() => true;
        public static Schema Lookup(Guid guid) => all.TryGetValue(guid, out var s) ? s : null;
        public static IList<Schema> ListSchemas() => all.Values.ToList();
        /// <summary>Removes the schema and every entity of it from the open documents' elements.</summary>
        public static void EraseSchemaAndAllEntities(Schema schema, bool overrideWriteAccessWithUserPermission)
        {
            all.Remove(schema.GUID);
            foreach (var e in Entity.holders.ToList()) e.entities.Remove(schema.GUID);
        }
    }

    public class SchemaBuilder : APIObject
    {
        internal readonly Guid guid; internal string name, vendor, doc; internal AccessLevel read = AccessLevel.Public, write = AccessLevel.Public;
        internal readonly List<FieldBuilder> fields = new List<FieldBuilder>();
        public SchemaBuilder(Guid guid)
        {
            if (!GUIDIsValid(guid)) throw new Exceptions.ArgumentException("The GUID is empty or already used by a schema.");
            this.guid = guid;
        }
        public static bool GUIDIsValid(Guid guid) => guid != Guid.Empty && Schema.Lookup(guid) == null;
        public SchemaBuilder SetSchemaName(string schemaName) { name = schemaName; return this; }
        public SchemaBuilder SetVendorId(string vendorId) { vendor = vendorId; return this; }
        public SchemaBuilder SetDocumentation(string documentation) { doc = documentation; return this; }
        public SchemaBuilder SetReadAccessLevel(AccessLevel readAccessLevel) { read = readAccessLevel; return this; }
        public SchemaBuilder SetWriteAccessLevel(AccessLevel writeAccessLevel) { write = writeAccessLevel; return this; }
        private FieldBuilder Add(string n, Type v, Type k, ContainerType c)
        {
            if (fields.Any(f => f.name == n)) throw new Exceptions.ArgumentException("The schema already has a field named " + n + ".");
            var f = new FieldBuilder { name = n, valueType = v, keyType = k, container = c }; fields.Add(f); return f;
        }
        public FieldBuilder AddSimpleField(string fieldName, Type fieldType) => Add(fieldName, fieldType, null, ContainerType.Simple);
        public FieldBuilder AddArrayField(string fieldName, Type fieldType) => Add(fieldName, fieldType, null, ContainerType.Array);
        public FieldBuilder AddMapField(string fieldName, Type keyType, Type valueType) => Add(fieldName, valueType, keyType, ContainerType.Map);
        public bool Ready() => !string.IsNullOrEmpty(name);
        public Schema Finish()
        {
            if (!Ready()) throw new Exceptions.InvalidOperationException("The schema has no name.");
            return new Schema(this);
        }
    }

    /// <summary>Values of a schema's fields; doubles are kept in internal units and converted by the display unit given.</summary>
    public class Entity : APIObject
    {
        internal static readonly List<Element> holders = new List<Element>();
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public Entity() { }
        public Entity(Schema schema) { Schema = schema; }
        public Entity(Guid guid) : this(Schema.Lookup(guid) ?? throw new Exceptions.ArgumentException("No schema has this GUID.")) { }
        public Schema Schema { get; }
        public Guid SchemaGUID => Schema?.GUID ?? Guid.Empty;
        public bool IsValid() => Schema != null;
        /// <summary>
        /// Fixed true in this stub, unlike Revit, where it turns false once the entity has been
        /// disposed.
        /// </summary>
        public bool IsValidObject => true;
        private Field F(string name) => Schema?.GetField(name) ?? throw new Exceptions.ArgumentException("The schema has no field " + name + ".");
        public FieldType Get<FieldType>(string fieldName) => Get<FieldType>(F(fieldName));
        public FieldType Get<FieldType>(Field field) => values.TryGetValue(field.FieldName, out var v) ? (FieldType)v : default(FieldType);
        public FieldType Get<FieldType>(string fieldName, DisplayUnitType unit) => Get<FieldType>(F(fieldName), unit);
        public FieldType Get<FieldType>(Field field, DisplayUnitType unit)
        {
            var v = Get<FieldType>(field);
            return v is double d ? (FieldType)(object)UnitUtils.ConvertFromInternalUnits(d, unit) : v;
        }
        public void Set<FieldType>(string fieldName, FieldType value) => Set(F(fieldName), value);
        public void Set<FieldType>(Field field, FieldType value)
        {
            if (field.NeedsUnitsOf(typeof(FieldType)) && field.UnitType != UnitType.UT_Undefined && field.UnitType != UnitType.UT_Number) throw new Exceptions.ArgumentException("This field needs a display unit.");
            values[field.FieldName] = value;
        }
        public void Set<FieldType>(string fieldName, FieldType value, DisplayUnitType unit) => Set(F(fieldName), value, unit);
        /// <summary>
        /// This stub does not check that the display unit suits the field's unit type, unlike
        /// Revit, which throws on an incompatible unit.
        /// </summary>
        public void Set<FieldType>(Field field, FieldType value, DisplayUnitType unit) =>
            values[field.FieldName] = value is double d ? (object)UnitUtils.ConvertToInternalUnits(d, unit) : value;
        public void Clear(string fieldName) => values.Remove(fieldName);
        public void Clear(Field field) => values.Remove(field.FieldName);
    }

    internal static class FieldExt
    {
        internal static bool NeedsUnitsOf(this Field f, Type t) => t == typeof(double) || t == typeof(float) || t == typeof(XYZ) || t == typeof(UV);
    }
}
