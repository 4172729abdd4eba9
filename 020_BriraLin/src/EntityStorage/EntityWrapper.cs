/*
 * Adapts a Revit extensible-storage Entity to IEntity by holding one Revit instance and forwarding
 * each call to it. Fields go through ToRvtField and display units through ToRvtDisplayUnitType
 * before each call, and the schema is converted back on the way out.
 */
using Autodesk.Revit.DB.ExtensibleStorage;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.ExtensibleStorage;
using BriraLin.RvtWrapper.Serialisation;
using System;

namespace EntityStorage
{
    class EntityWrapper : IEntity
    {
        Autodesk.Revit.DB.ExtensibleStorage.Entity m_revitInstance;

        internal EntityWrapper( Autodesk.Revit.DB.ExtensibleStorage.Entity rvtEntity )
        {
            m_revitInstance = rvtEntity;
        }

        /// <summary>
        /// Creates a new Revit entity for the schema with this GUID instead of wrapping an existing
        /// one.
        /// </summary>
        internal EntityWrapper( Guid guid )
        {
            m_revitInstance = new Autodesk.Revit.DB.ExtensibleStorage.Entity( guid );
        }

        /// <summary>
        /// Converts the wrapper schema into its Revit instance first, so the new entity is built
        /// against that Revit schema.
        /// </summary>
        internal EntityWrapper( ISchema schema )
        {
            m_revitInstance = new Autodesk.Revit.DB.ExtensibleStorage.Entity( schema.ToRevitInstance() );
        }

        public void Clear( IField field )
        {
            m_revitInstance.Clear( field.ToRvtField() );
        }

        public void Clear( string fieldName )
        {
            m_revitInstance.Clear( fieldName );
        }

        public T Get<T>( IField field )
        {
            return m_revitInstance.Get<T>( field.ToRvtField() );
        }

        public T Get<T>( string fieldName )
        {
            return m_revitInstance.Get<T>( fieldName );
        }

        /// <summary>
        /// The display unit is converted to Revit's enum and passed along, so Revit converts the
        /// stored value into that unit.
        /// </summary>
        public T Get<T>( IField field, DisplayUnitType displayUnit )
        {
            return m_revitInstance.Get<T>( field.ToRvtField(), displayUnit.ToRvtDisplayUnitType() );
        }

        public T Get<T>( string fieldName, DisplayUnitType displayUnit )
        {
            return m_revitInstance.Get<T>( fieldName, displayUnit.ToRvtDisplayUnitType() );
        }

        public bool IsValid()
        {
            return m_revitInstance.IsValid();
        }

        /// <summary>
        /// T is passed straight to Revit's generic Set, and this wrapper does no type check of its
        /// own.
        /// </summary>
        public void Set<T>( IField field, T data )
        {
            m_revitInstance.Set( field.ToRvtField(), data );
        }

        public void Set<T>( string fieldName, T data )
        {
            m_revitInstance.Set( fieldName, data );
        }

        public void Set<T>( IField field, T data, DisplayUnitType displayUnit )
        {
            m_revitInstance.Set( field.ToRvtField(), data, displayUnit.ToRvtDisplayUnitType() );
        }

        public void Set<T>( string fieldName, T data, DisplayUnitType displayUnit )
        {
            m_revitInstance.Set( fieldName, data, displayUnit.ToRvtDisplayUnitType() );
        }

        public ISchema Schema
        {
            get { return m_revitInstance.Schema.ToBriraLinSchema(); }
        }

        public Guid SchemaGUID
        {
            get { return m_revitInstance.SchemaGUID; }
        }

        /// <summary>
        /// Returns the instance held since construction, not a copy, so changes made through it
        /// show through this wrapper.
        /// </summary>
        internal Autodesk.Revit.DB.ExtensibleStorage.Entity GetRevitEntity()
        {
            return m_revitInstance;
        }
    }
}
