/*
 * Wraps a Revit extensible-storage SchemaBuilder so that a schema can be defined through the
 * ISchemaBuilder interface. The one native builder in m_schemaBuilder is shared state for every
 * call. The Set methods change it and return this for chaining, and each Add method adds a field
 * to it and returns a new FieldBuilderWrapper around the native field builder. Finish turns it
 * into a wrapped Schema, and Ready can be checked before that. FieldBuilderWrapper also reaches
 * the native builder through GetNativeBuilder to add simple fields itself.
 */
using System;

using Autodesk.Revit.DB.ExtensibleStorage;
using BriraLin.RvtWrapper.Core.DB.ExtensibleStorage;

namespace ExtensibleStorage.Builders
{
    /// <summary>
    /// Implememnts interface SchemaBuilder as a file external to Revit.
    /// This interface class wraps a SchemaBuilder class which resides inside Revit
    /// For more documentation see Autodesk.Revit.DB.ExtensibleStorage.SchemaBuilder
    /// </summary>
    internal class SchemaBuilderWrapper : ISchemaBuilder
    {
        #region Private Members
        /// <summary>
        /// Every public method acts on this one builder; only SetSchemaBuilderInternal replaces it.
        /// </summary>
        private Autodesk.Revit.DB.ExtensibleStorage.SchemaBuilder m_schemaBuilder;
        #endregion

        #region Constructors

        /// <inheritdoc />
        internal SchemaBuilderWrapper(Guid guid)
        {
            // Starts a fresh native builder for the given schema GUID; IsSchemaGuidValid can test
            // the GUID beforehand.
            m_schemaBuilder = new Autodesk.Revit.DB.ExtensibleStorage.SchemaBuilder(guid);
        }

        /// <summary>
        /// Adopts an existing native builder without copying it, so edits through this wrapper and
        /// through any other holder of that builder affect one object.
        /// </summary>
        internal SchemaBuilderWrapper(Autodesk.Revit.DB.ExtensibleStorage.SchemaBuilder b)
        {
            m_schemaBuilder = b;
        }
       
        #endregion

        #region Public Methods
        /// <inheritdoc />
        public static bool IsSchemaGuidValid(Guid guid)
        {
            return Autodesk.Revit.DB.ExtensibleStorage.SchemaBuilder.GUIDIsValid(guid);
        }

        /// <inheritdoc />        
        public IFieldBuilder AddArrayField(String fieldName, System.Type t)
        {
            // The native field builder is wrapped rather than returned, so documentation and unit
            // type are then set through IFieldBuilder.
            FieldBuilder fieldBuilder = m_schemaBuilder.AddArrayField(fieldName, t);

            return new global::ExtensibleStorage.Fields.FieldBuilderWrapper(fieldBuilder);
        }

        /// <inheritdoc />
        public IFieldBuilder AddMapField(String fieldName, System.Type keyType, System.Type valueType)
        {
            FieldBuilder fieldBuilder = m_schemaBuilder.AddMapField(fieldName, keyType, valueType);

            return new global::ExtensibleStorage.Fields.FieldBuilderWrapper(fieldBuilder);
        }

        /// <inheritdoc />
        public IFieldBuilder AddSimpleField(String fieldName, System.Type valueType)
        {
            FieldBuilder fieldBuilder = m_schemaBuilder.AddSimpleField(fieldName, valueType);
            
            return new global::ExtensibleStorage.Fields.FieldBuilderWrapper(fieldBuilder);
        }
        
        /// <inheritdoc />
        public ISchema Finish()
        {
            return new BriraLin.RvtWrapper.DB.ExtensibleStorage.Schema(m_schemaBuilder.Finish());
        }

        /// <inheritdoc />
        public bool Ready()
        {
            // Passes through the native check of whether the builder can be finished, so callers
            // can test it before calling Finish.
            return m_schemaBuilder.Ready();
        }

        /// <inheritdoc />
        public ISchemaBuilder SetDocumentation(String documentation)
        {
            m_schemaBuilder.SetDocumentation(documentation);
            return this;
        }

        /// <inheritdoc />
        public ISchemaBuilder SetReadAccessLevel(BriraLin.RvtWrapper.Core.DB.ExtensibleStorage.AccessLevel readAccess)
        {
            // The wrapper AccessLevel is cast by numeric value, so both enums must keep the same
            // underlying numbers; SetWriteAccessLevel relies on the same match.
            m_schemaBuilder.SetReadAccessLevel((Autodesk.Revit.DB.ExtensibleStorage.AccessLevel)readAccess);
            return this;
        }

        /// <inheritdoc />
        public ISchemaBuilder SetSchemaName(String name)
        {
            m_schemaBuilder.SetSchemaName(name);
            return this;
        }

        /// <inheritdoc />
        public ISchemaBuilder SetVendorId(String id)
        {
            m_schemaBuilder.SetVendorId(id);
            return this;
        }

        /// <inheritdoc />
        public ISchemaBuilder SetWriteAccessLevel(BriraLin.RvtWrapper.Core.DB.ExtensibleStorage.AccessLevel writeAccess)
        {
            m_schemaBuilder.SetWriteAccessLevel((Autodesk.Revit.DB.ExtensibleStorage.AccessLevel)writeAccess);
            return this;
        }
        #endregion

        /// <summary>
        /// FieldBuilderWrapper's IField constructor uses this after casting an ISchemaBuilder to
        /// this class, so it can add a simple field to the native builder.
        /// </summary>
        internal Autodesk.Revit.DB.ExtensibleStorage.SchemaBuilder GetNativeBuilder()
        {
            return m_schemaBuilder;
        }

        private void SetSchemaBuilderInternal(Autodesk.Revit.DB.ExtensibleStorage.SchemaBuilder b)
        {
            m_schemaBuilder = b;
        }
    }
}
