/*
 * Describes one schema field: its container kind, name, documentation, unit type and owning
 * schema, and the key and value types it stores.
 */
using System;
namespace BriraLin.RvtWrapper.Core.DB.ExtensibleStorage {
    /// <summary>
    /// The Field of Entity specified in Schema definition.
    /// </summary>
    public interface IField {
        ContainerType ContainerType {
            get;
        }
        string Documentation {
            get;
        }
        string FieldName {
            get;
        }
        Type KeyType {
            get;
        }
        ISchema Schema {
            get;
        }
        UnitType UnitType {
            get;
        }
        Type ValueType {
            get;
        }
        /// <summary>
        /// Lets a caller test a DisplayUnitType before passing it to the IEntity Get and Set
        /// overloads that take one.
        /// </summary>
        bool CompatibleDisplayUnitType(DisplayUnitType type);
    }
}
