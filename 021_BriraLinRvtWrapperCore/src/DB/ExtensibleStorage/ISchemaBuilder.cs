using System;

namespace BriraLin.RvtWrapper.Core.DB.ExtensibleStorage {
    /// <summary>
    /// A Revit class used to build a Schema specified by user.
    /// </summary>

    public interface ISchemaBuilder {

        /// <summary>
        /// Add a Array field with field name and value.
        /// </summary>
        IFieldBuilder AddArrayField(string p0, Type p1);
        /// <summary>
        /// Add a Map field with field name and key and value.
        /// </summary>
        IFieldBuilder AddMapField(string p0, Type p1, Type p2);
        /// <summary>
        /// Add a Simple field with field name and value.
        /// </summary>
        IFieldBuilder AddSimpleField(string p0, Type p1);

        /// <summary>
        /// Specify the building of a Schema is finished.
        /// </summary>
        ISchema Finish();
        /// <summary>
        /// Tells whether the builder holds enough to call Finish.
        /// </summary>
        bool Ready();
        /// <summary>
        /// Setters return the builder, so calls can be chained.
        /// </summary>
        ISchemaBuilder SetDocumentation(string p0);
        ISchemaBuilder SetReadAccessLevel(AccessLevel readAccess);
        ISchemaBuilder SetSchemaName(string p0);
        ISchemaBuilder SetVendorId(string p0);
        ISchemaBuilder SetWriteAccessLevel(AccessLevel writeAccess);
    }
}
