/*
 * Presents a Revit extensible-storage Schema through the ISchema interface, reading every property
 * from the wrapped native schema on each call. Fields come back as FieldStorage.FieldWrapper
 * objects. Access levels are converted by casting the Revit enum to the wrapper enum by numeric
 * value. Static members work on Revit's schema registry: they list all schemas, look one up by
 * GUID, and erase a schema together with its entities. GetNativeSchema hands the native object
 * back to code in the same assembly, such as SetEntityFlag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.ExtensibleStorage;
using BriraLin.RvtWrapper.Core.DB.ExtensibleStorage;


namespace ExtensibleStorage.Schemas
{
    /// <summary>
    ///  Implements interface ISchema as an EXTERNAL to Revit interface.
    ///  This interface class wraps Schema class, which resides internal to Revit.
    /// </summary>
    class SchemaWrapper : ISchema
    {
        #region Private Members
        /// <summary>
        /// Set by the constructor and changed only by SetSchemaInternal; every member reads through
        /// it.
        /// </summary>
        private Autodesk.Revit.DB.ExtensibleStorage.Schema m_schema;
        #endregion

        #region Constructors
        internal SchemaWrapper(Autodesk.Revit.DB.ExtensibleStorage.Schema s)
        {
            m_schema = s;
        }
        #endregion

        /// <inheritdoc />
        public Guid GUID
        {
            get { return m_schema.GUID; }
        }

        /// <inheritdoc />
        public string SchemaName
        {
            get { return m_schema.SchemaName; }
        }

        /// <inheritdoc />
        public string Documentation
        {
            get { return m_schema.Documentation; }
        }

        /// <inheritdoc />
        public BriraLin.RvtWrapper.Core.DB.ExtensibleStorage.AccessLevel ReadAccessLevel
        {
            // The cast is by numeric value, so the wrapper AccessLevel must match Revit's
            // underlying numbers; WriteAccessLevel relies on the same match.
            get { return (BriraLin.RvtWrapper.Core.DB.ExtensibleStorage.AccessLevel)m_schema.ReadAccessLevel; }
        }

        /// <inheritdoc />
        public String VendorId
        {
            get { return m_schema.VendorId; }
        }

        /// <inheritdoc />
        public BriraLin.RvtWrapper.Core.DB.ExtensibleStorage.AccessLevel WriteAccessLevel
        {
            get { return (BriraLin.RvtWrapper.Core.DB.ExtensibleStorage.AccessLevel)m_schema.WriteAccessLevel; }
        }

        /// <inheritdoc />
        public IField GetField(string fieldName)
        {
            // Wraps whatever Revit returns for the name and does no lookup or check of its own.
            return new FieldStorage.FieldWrapper(m_schema.GetField(fieldName));
        }

        /// <inheritdoc />
        public IList<IField> ListFields()
        {
            // A new list is built on every call, with one FieldWrapper per native field. A schema
            // without fields gives an empty list, and changing the list does not alter the schema.
            IList<IField> l_fields = new List<IField>();
            foreach (Autodesk.Revit.DB.ExtensibleStorage.Field f in m_schema.ListFields())
            {
                l_fields.Add(new FieldStorage.FieldWrapper(f));
            }
            return l_fields;
        }

        /// <inheritdoc />
        public bool ReadAccessGranted()
        {
            return m_schema.ReadAccessGranted();
        }

        /// <inheritdoc />
        public bool WriteAccessGranted()
        {
            return m_schema.WriteAccessGranted();
        }

        /// <inheritdoc />
        public static IList<ISchema> GetAllSchemas()
        {
            IList<ISchema> l_res = new List<ISchema>();
            // Each schema Revit lists is wrapped in a new SchemaWrapper, so two calls return
            // distinct wrapper objects for the same schema.
            foreach (Autodesk.Revit.DB.ExtensibleStorage.Schema s in Autodesk.Revit.DB.ExtensibleStorage.Schema.ListSchemas())
            {
                l_res.Add(new SchemaWrapper(s));
            }
            return l_res;
        }

        /// <inheritdoc />
        public static ISchema GetSchema(Guid guid)
        {
            Autodesk.Revit.DB.ExtensibleStorage.Schema l_foundSchema = Autodesk.Revit.DB.ExtensibleStorage.Schema.Lookup(guid);
            // A GUID that Revit does not know yields null rather than a wrapper around null, so
            // callers must test the result.
            return l_foundSchema == null ? null : new SchemaWrapper(l_foundSchema);
        }
        
        /// <inheritdoc />
        public static void SetEntityFlag(object schema, bool allowOverrideWithOtherVendorId)
        {
            // The explicit cast throws InvalidCastException for any object that is not a
            // SchemaWrapper.
            SchemaWrapper sch = (SchemaWrapper)schema;
            // Asks Revit to erase the schema and all entities built on it. The flag is passed
            // through unchanged and decides whether a schema with another vendor id may be erased.
            Autodesk.Revit.DB.ExtensibleStorage.Schema.EraseSchemaAndAllEntities(sch.GetNativeSchema(), allowOverrideWithOtherVendorId);
        }

        #region Internal Methods
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <returns>Internal member of this class.</returns>
        internal Autodesk.Revit.DB.ExtensibleStorage.Schema GetNativeSchema()
        {
            return m_schema;
        }

        /// <summary>
        /// Internal use only. Set m_schema to argument s.
        /// </summary>
        /// <param name="s">An internal Revit Schema to set member m_schema.</param>
        private void SetSchemaInternal(Autodesk.Revit.DB.ExtensibleStorage.Schema s)
        {
            m_schema = s;
        }
        #endregion
    }
}
