/*
 * Exposes a Revit extensible-storage Field as IField through read-only properties that forward to
 * the held Revit instance. Schema, unit type and display units are converted into or out of the
 * wrapper's types.
 */
using Autodesk.Revit.UI;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.ExtensibleStorage;
using BriraLin.RvtWrapper.Serialisation;
using System;

namespace FieldStorage
{
    class FieldWrapper : IField
    {
        Autodesk.Revit.DB.ExtensibleStorage.Field m_revitInstance;

        internal FieldWrapper( Autodesk.Revit.DB.ExtensibleStorage.Field rvtField )
        {
            m_revitInstance = rvtField;
        }

        public bool CompatibleDisplayUnitType( DisplayUnitType displayUnit )
        {
            // The wrapper display unit is converted to Revit's enum before Revit checks it against
            // this field.
            return m_revitInstance.CompatibleDisplayUnitType( displayUnit.ToRvtDisplayUnitType() );
        }

        public ContainerType ContainerType
        {
            // A plain enum cast keeps the numeric value, so the wrapper's ContainerType members
            // must match Revit's values one for one.
            get { return (ContainerType)m_revitInstance.ContainerType; }
        }

        public string Documentation
        {
            get { return m_revitInstance.Documentation; }
        }

        public string FieldName
        {
            get { return m_revitInstance.FieldName; }
        }

        public Type KeyType
        {
            get { return m_revitInstance.KeyType; }
        }

        public ISchema Schema
        {
            get { return m_revitInstance.Schema.ToBriraLinSchema(); }
        }

        public UnitType UnitType
        {
            get { return m_revitInstance.UnitType.ToBriraLinUnitType(); }
        }

        public Type ValueType
        {
            get { return m_revitInstance.ValueType; }
        }

        internal Autodesk.Revit.DB.ExtensibleStorage.Field GetRevitField()
        {
            return m_revitInstance;
        }
    }
}
