/*
 * Extensible storage entity contract, together with the container kinds a field can have. An
 * entity is bound to one schema. Its field values are read, written and cleared either through an
 * IField or by field name, and each read and write can also take a DisplayUnitType.
 */
namespace BriraLin.RvtWrapper.Core.DB.ExtensibleStorage {
    /// <summary>
    /// The kind of container depends on fields, which the relative schema is defined by.
    /// </summary>
    public enum ContainerType {
        Simple,
        Array,
        Map,
    }

    public interface IEntity {
        ISchema Schema {
            get;
        }
        System.Guid SchemaGUID {
            get;
        }
        void Clear(IField @field);
        void Clear(string fieldName);
        /// <summary>
        /// The type argument is chosen by the caller; IField.ValueType, KeyType and ContainerType
        /// describe what the field actually holds.
        /// </summary>
        TFieldType Get<TFieldType>(IField @field);
        TFieldType Get<TFieldType>(string fieldName);
        TFieldType Get<TFieldType>(IField @field, DisplayUnitType displayUnits);
        TFieldType Get<TFieldType>(string fieldName, DisplayUnitType displayUnits);
        bool IsValid();
        void Set<TFieldType>(IField @field, TFieldType value);
        void Set<TFieldType>(string fieldName, TFieldType value);
        void Set<TFieldType>(IField @field, TFieldType value, DisplayUnitType displayUnits);
        void Set<TFieldType>(string fieldName, TFieldType value, DisplayUnitType displayUnits);
    }
}
