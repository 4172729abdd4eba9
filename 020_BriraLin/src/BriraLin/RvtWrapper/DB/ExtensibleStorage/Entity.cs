/*
 * Wraps a Revit extensible storage entity behind IEntity by passing each call through to the
 * stored Revit entity. Fields and schemas given as interfaces are cast to their wrapper classes to
 * reach the Revit objects inside them. Unit enums are cast between the wrapper and Revit types. An
 * entity can be built from an existing Revit entity, from a schema GUID, or from a wrapped schema.
 */
using IEntity = BriraLin.RvtWrapper.Core.DB.ExtensibleStorage.IEntity;
using IField = BriraLin.RvtWrapper.Core.DB.ExtensibleStorage.IField;
using ISchema = BriraLin.RvtWrapper.Core.DB.ExtensibleStorage.ISchema;

namespace BriraLin.RvtWrapper.DB.ExtensibleStorage
{
    internal class Entity : IEntity
    {
        #region Class implementation
        internal Entity(Autodesk.Revit.DB.ExtensibleStorage.Entity entity)
        {
            RvtEntity = entity;
        }

        internal Entity(System.Guid schemaGUID)
        {
            RvtEntity = new Autodesk.Revit.DB.ExtensibleStorage.Entity(schemaGUID);
        }

        internal Entity(ISchema schema)
        {
            // The cast requires the wrapper Schema class; any other ISchema implementation throws
            // InvalidCastException.
            RvtEntity = new Autodesk.Revit.DB.ExtensibleStorage.Entity(((Schema)schema).RvtSchema);
        }


        public void Clear(IField @field)
        {
            // Field overloads cast to the wrapper Field class, so they accept only fields created
            // by this wrapper layer.
            RvtEntity.Clear(((Field)@field).RvtField);
        }


        public void Clear(string fieldName)
        {
            RvtEntity.Clear(fieldName);
        }


        public TFieldType Get<TFieldType>(IField @field)
        {
            return RvtEntity.Get<TFieldType>(((Field)@field).RvtField);
        }


        public TFieldType Get<TFieldType>(string fieldName)
        {
            return RvtEntity.Get<TFieldType>(fieldName);
        }


        public TFieldType Get<TFieldType>(IField @field, BriraLin.RvtWrapper.Core.DB.DisplayUnitType displayUnits)
        {
            // The enum cast converts by numeric value, so each wrapper unit maps to the Revit unit
            // with the same underlying number.
            return RvtEntity.Get<TFieldType>(((Field)@field).RvtField, (Autodesk.Revit.DB.DisplayUnitType)displayUnits);
        }


        public TFieldType Get<TFieldType>(string fieldName, BriraLin.RvtWrapper.Core.DB.DisplayUnitType displayUnits)
        {
            return RvtEntity.Get<TFieldType>(fieldName, (Autodesk.Revit.DB.DisplayUnitType)displayUnits);
        }


        public bool IsValid()
        {
            return RvtEntity.IsValid();
        }


        public void Set<TFieldType>(IField @field, TFieldType value)
        {
            RvtEntity.Set(((Field)@field).RvtField, value);
        }


        public void Set<TFieldType>(string fieldName, TFieldType value)
        {
            RvtEntity.Set(fieldName, value);
        }


        public void Set<TFieldType>(IField @field, TFieldType value, BriraLin.RvtWrapper.Core.DB.DisplayUnitType displayUnits)
        {
            RvtEntity.Set(((Field)@field).RvtField, value, (Autodesk.Revit.DB.DisplayUnitType)displayUnits);
        }


        public void Set<TFieldType>(string fieldName, TFieldType value, BriraLin.RvtWrapper.Core.DB.DisplayUnitType displayUnits)
        {
            RvtEntity.Set(fieldName, value, (Autodesk.Revit.DB.DisplayUnitType)displayUnits);
        }


        public ISchema Schema
        {
            get
            {
                // Returns a new wrapper on each read, or null when Revit reports no schema.
                if (RvtEntity.Schema != null)
                    return new Schema(RvtEntity.Schema);
                return null;
            }
        }

        public System.Guid SchemaGUID
        {
            get { return RvtEntity.SchemaGUID; }
        }

        #endregion

        /// <summary>
        /// Set only by the constructors; every member reads through this reference.
        /// </summary>
        internal Autodesk.Revit.DB.ExtensibleStorage.Entity RvtEntity { get; private set; }
    }
}
