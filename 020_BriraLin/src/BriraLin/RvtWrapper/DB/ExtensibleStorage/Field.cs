/*
 * Exposes a Revit extensible-storage field through IField by forwarding each member to the wrapped
 * Revit field, and converts enums and the owning schema to their wrapper forms on the way out.
 */
using System;
using Autodesk.Revit.DB.ExtensibleStorage;
using BriraLin.RvtWrapper.Core.DB;
using RvtField = Autodesk.Revit.DB.ExtensibleStorage.Field;

namespace BriraLin.RvtWrapper.DB.ExtensibleStorage
{
    #region Class Field implementation

    internal class Field : Core.DB.ExtensibleStorage.IField
    {
        #region Construction

        internal Field(RvtField field)
        {
            RvtField = field;
        }

        #endregion Construction

        #region IField properties implementation

        public bool CompatibleDisplayUnitType(DisplayUnitType type)
        {
            // Here and below, enums are converted by numeric value, so each wrapper enum's members
            // must have the same numbers as the Revit enum they mirror.
            return RvtField.CompatibleDisplayUnitType((Autodesk.Revit.DB.DisplayUnitType)type);
        }

        public Core.DB.ExtensibleStorage.ContainerType ContainerType
        {
            get { return (BriraLin.RvtWrapper.Core.DB.ExtensibleStorage.ContainerType)RvtField.ContainerType; }
        }

        public string Documentation
        {
            get { return RvtField.Documentation; }
        }

        public string FieldName
        {
            get { return RvtField.FieldName; }
        }

        public Type KeyType
        {
            get { return RvtField.KeyType; }
        }

        public Core.DB.ExtensibleStorage.ISchema Schema
        {
            get
            {
                // A missing schema gives null instead of a wrapper around null; otherwise a new
                // Schema wrapper is made on every read.
                if (RvtField.Schema != null)
                {
                    return new Schema(RvtField.Schema);
                }
                return null;
            }
        }

        public UnitType UnitType
        {
            get { return (BriraLin.RvtWrapper.Core.DB.UnitType)RvtField.UnitType; }
        }

        public Type ValueType
        {
            get { return RvtField.ValueType; }
        }

        #endregion IField properties implementation

        #region Class properties

        /// <summary>
        /// Only the constructor assigns this, since the setter is private.
        /// </summary>
        internal RvtField RvtField { get; private set; }

        #endregion Class properties
    }
    #endregion
}
