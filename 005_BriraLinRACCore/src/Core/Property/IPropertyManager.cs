/*
 * Declares a store of profession and analysis properties attached to component defines and
 * instances. Properties are held in define and instance property maps keyed by Guid, and every map
 * operation takes an isManual flag as well as the Guid. The single-property methods either name a
 * map by Guid with that flag, or take the define or instance object itself.
 * ProfessionPropertyModified is the event declared for changes to profession properties.
 */
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using System;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.Property
{
    public interface IPropertyManager
    {
        event EventHandler<ProfessionPropertyModifiedEventArgs> ProfessionPropertyModified;

        #region DefinePropertyMap

        void ModifyDefinePropertyMap( DefinePropertyMap map, bool isManual );

        DefinePropertyMap GetDefinePropertyMap( Guid definedId, bool isManual );

        void RemoveDefinePropertyMap( Guid definedId, bool isManual );

        void ClearDefinePropertyMap( bool isManual );

        ICollection<DefinePropertyMap> GetDefinePropertyMaps( bool isManual );

        #endregion DefinePropertyMap

        #region InstancePropertyMap

        void ModifyInstancePropertyMap( InstancePropertyMap map, bool isManual );

        InstancePropertyMap GetInstancePropertyMap( Guid instanceId, bool isManual );

        void RemoveInstancePropertyMap( Guid instanceId, bool isManual );

        void ClearInstancePropertyMap( bool isManual );

        ICollection<InstancePropertyMap> GetInstancePropertyMaps( bool isManual );

        #endregion InstancePropertyMap

        void ModifyDefineProperty( Guid definedId, ProfessionProperty property, bool isManual );

        /// <summary>
        /// The object-taking overloads here, and for instances, take no isManual flag, unlike the
        /// Guid-taking ones.
        /// </summary>
        void ModifyDefineProperty( ComponentDefine define, ProfessionProperty property );

        void RemoveDefineProperty( ComponentDefine define, string attr );

        void ModifyInstanceProperty( Guid instanceId, ProfessionProperty property, bool isManual );

        /// <summary>
        /// This is the only overload with two flags, because isManual and isManualMap are passed
        /// separately.
        /// </summary>
        void ModifyInstanceProperty( Guid instanceId, AnalysisProperty property, bool isManual, bool isManualMap );

        void ModifyInstanceProperty( ComponentInstance instance, ProfessionProperty property );

        void ModifyInstanceProperty( ComponentInstance instance, AnalysisProperty property, bool isManual );

        void RemoveInstanceProperty( ComponentInstance instance, string attr );

        ProfessionProperty GetProperty( ComponentDefine define, string attr );

        /// <summary>
        /// Unlike the define overload, this returns ComponentProperty, not ProfessionProperty, and
        /// takes findDefine, which defaults to true.
        /// </summary>
        ComponentProperty GetProperty( ComponentInstance instance, string attr, bool findDefine = true );

        void ClearAnalysisProperty( bool isManual );

        /// <summary>
        /// This overload takes neither an instance nor an isManual flag.
        /// </summary>
        bool HasAnalysisProperty();

        bool HasAnalysisProperty( ComponentInstance com, bool isManual );

        void ClearZaoJiaProperties();

        void ClearAll();
    }
}
