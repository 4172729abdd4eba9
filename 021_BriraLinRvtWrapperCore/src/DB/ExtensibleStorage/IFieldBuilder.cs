namespace BriraLin.RvtWrapper.Core.DB.ExtensibleStorage {
    /// <summary>
    /// A Class used to build a specific Field of a Schema.
    /// </summary>
    public interface IFieldBuilder {
        /// <summary>
        /// Setters return the builder, so calls can be chained.
        /// </summary>
        IFieldBuilder SetDocumentation(string p0);
        IFieldBuilder SetUnitType(UnitType unitType);
    }
}
