/*
 * Wraps a Revit extensible storage schema behind ISchema and adds static helpers for listing,
 * looking up and erasing schemas. Instance members read straight from the stored Revit schema.
 * Lookups that can find nothing return null instead of an empty wrapper. Lists are built fresh on
 * each call, with every Revit field or schema wrapped in a new object.
 */
using System.Linq;
using ISchema = BriraLin.RvtWrapper.Core.DB.ExtensibleStorage.ISchema;
using IField = BriraLin.RvtWrapper.Core.DB.ExtensibleStorage.IField;

namespace BriraLin.RvtWrapper.DB.ExtensibleStorage
{
    internal class Schema : ISchema
    {
        #region Class implementation

        internal Schema(Autodesk.Revit.DB.ExtensibleStorage.Schema schema)
        {
            RvtSchema = schema;
        }

        public IField GetField(string name)
        {
            // Returns null when the schema has no field with this name, so callers must check
            // before use.
            Autodesk.Revit.DB.ExtensibleStorage.Field field = RvtSchema.GetField(name);

            if (field == null)
                return null;

            return new Field(field);
        }

        public System.Collections.Generic.IList<IField> ListFields()
        {
            System.Collections.Generic.IList<Autodesk.Revit.DB.ExtensibleStorage.Field> fields = RvtSchema.ListFields();

            // Builds a new list of new Field wrappers on every call; Cast converts them to IField
            // so the result matches the interface's list type.
            return fields.Select(i => new Field(i)).Cast<IField>().ToList();
        }

        public bool ReadAccessGranted()
        {
            return RvtSchema.ReadAccessGranted();
        }

        public bool WriteAccessGranted()
        {
            return RvtSchema.WriteAccessGranted();
        }

        public string Documentation
        {
            get { return RvtSchema.Documentation; }
        }

        public System.Guid GUID
        {
            get { return RvtSchema.GUID; }
        }

        public BriraLin.RvtWrapper.Core.DB.ExtensibleStorage.AccessLevel ReadAccessLevel {
            // Converts the Revit access level to the wrapper enum by its numeric value.
            get { return (BriraLin.RvtWrapper.Core.DB.ExtensibleStorage.AccessLevel)RvtSchema.ReadAccessLevel; }
        }

        public string SchemaName
        {
            get { return RvtSchema.SchemaName; }
        }

        public string VendorId
        {
            get { return RvtSchema.VendorId; }
        }

        public BriraLin.RvtWrapper.Core.DB.ExtensibleStorage.AccessLevel WriteAccessLevel {
            get { return (BriraLin.RvtWrapper.Core.DB.ExtensibleStorage.AccessLevel)RvtSchema.WriteAccessLevel; }
        }
        #endregion

        #region Static functions

        public static System.Collections.Generic.IList<ISchema> ListSchemas()
        {
            System.Collections.Generic.IList<Autodesk.Revit.DB.ExtensibleStorage.Schema> schemas = Autodesk.Revit.DB.ExtensibleStorage.Schema.ListSchemas();
            System.Collections.Generic.IList<ISchema> result = new System.Collections.Generic.List<ISchema>();
            foreach (Autodesk.Revit.DB.ExtensibleStorage.Schema schema in schemas)
            {
                // Null entries in the Revit list are skipped, so the result can hold fewer items
                // than Revit returned.
                if (schema != null)
                    result.Add(new Schema(schema));
            }
            return result;
        }

        public static ISchema Lookup(System.Guid guid)
        {
            Autodesk.Revit.DB.ExtensibleStorage.Schema schema = Autodesk.Revit.DB.ExtensibleStorage.Schema.Lookup(guid);

            // Returns null when no schema with this GUID is found.
            return schema != null ? new Schema(schema) : null;
        }

        public static void EraseSchemaAndAllEntities(ISchema schema, bool overrideWriteAccessWithUserPermission)
        {
            // The argument must be the wrapper Schema class, or the cast throws
            // InvalidCastException.
            Autodesk.Revit.DB.ExtensibleStorage.Schema.EraseSchemaAndAllEntities(((Schema)schema).RvtSchema, overrideWriteAccessWithUserPermission);
        }
        #endregion
        internal Autodesk.Revit.DB.ExtensibleStorage.Schema RvtSchema { get; private set; }
    }
}
