using System;
using Autodesk.Revit.DB.ExtensibleStorage;
using BriraLin.RvtWrapper.Core.DB.ExtensibleStorage;

namespace ExtensibleStorage.Fields
{
    /// <summary>
    /// Implements interface IFieldBuilder as an EXTERNAL to Revit interface.
    /// This interface class wraps FieldBuilder class, which resides internal to Revit.
    /// </summary>
    class FieldBuilderWrapper : IFieldBuilder
    {
        #region Private Members
        /// <summary>
        /// Holds the native builder this wrapper forwards to; every setter mutates it in place, so
        /// one native builder serves all wrappers made from it.
        /// </summary>
        private Autodesk.Revit.DB.ExtensibleStorage.FieldBuilder m_fieldBuilder;
        #endregion

        #region Constructors

        internal FieldBuilderWrapper(Autodesk.Revit.DB.ExtensibleStorage.FieldBuilder f)
        {
            m_fieldBuilder = f;
        }

        internal FieldBuilderWrapper(IField f, ISchemaBuilder sb)
        {
            // Only a SchemaBuilderWrapper is accepted here; any other ISchemaBuilder
            // implementation fails the cast with InvalidCastException.
            SchemaBuilder sbInternal = ((global::ExtensibleStorage.Builders.SchemaBuilderWrapper)sb).GetNativeBuilder();
            // Adds a new simple field to the native schema builder, taking name and value type
            // from the given field, so calling this twice with the same field adds it twice.
            FieldBuilder fbInternal = sbInternal.AddSimpleField(
                f.FieldName,
                f.ValueType);
            m_fieldBuilder = fbInternal;
        }

        #endregion

        /// <summary>
        /// Set the schema documentation string of the current field builder.
        /// </summary>
        /// <param name="doc">The schema documentation string.</param>
        /// <returns>A reference to the current IFieldBuilder.</returns>
        public IFieldBuilder SetDocumentation(String doc)
        {
            m_fieldBuilder.SetDocumentation(doc);
            // Returns this instance so calls can be chained on one builder.
            return this;
        }

        /// <inheritdoc />
        public IFieldBuilder SetUnitType(BriraLin.RvtWrapper.Core.DB.UnitType unitType)
        {
            // The cast assumes the wrapper UnitType has the same numeric values as the Revit
            // UnitType; a value with no match passes through unchanged.
            m_fieldBuilder.SetUnitType((Autodesk.Revit.DB.UnitType)unitType);
            return this;
        }

        /// <summary>
        /// Lets sibling wrappers reach the native builder without exposing it outside the assembly.
        /// </summary>
        internal FieldBuilder GetNativeBuilder()
        {
            return m_fieldBuilder;
        }

        private void SetFieldBuilderInternal(FieldBuilder f)
        {
            m_fieldBuilder = f;
        }
    }
}
