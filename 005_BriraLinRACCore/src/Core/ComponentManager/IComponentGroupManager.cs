using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.Core.ComponentManager
{
    /// <summary>
    /// 前提：已知构件类别ID且类别属性和构造做法与构件类别一一对应
    /// </summary>
    public interface IComponentGroupManager
    {
        IDictionary<ComponentGroupID, ComponentGroup> Groups { get; }

        IDictionary<ComponentGroupID, IList<ComponentClass>> ComponentClasses { get; }

        /// <summary>
        /// A per-type lookup that relies on the summary's rule that each type maps to one class.
        /// </summary>
        IDictionary<ComponentType, ComponentClass> ComponentClassesByTypes { get; }

        /// <summary>
        /// The component classes, each with its component type.
        /// </summary>
        IDictionary<ComponentClass, ComponentType> Components { get; }

        IDictionary<ComponentGroupID, IDictionary<ComponentType, IList<ConstructType>>> ConstructTypes { get; }

        void AddComponentGroup(ComponentGroup group);

        /// <summary>
        /// Unlike AddComponentGroup, this returns a bool that reports whether the class was added.
        /// </summary>
        bool AddComponentClass(ComponentClass componentClass);

        ComponentGroup GetGroup(ComponentGroupID componentGroupID);

        /// <summary>
        /// A class can be looked up by component type or by string code.
        /// </summary>
        ComponentClass GetComponent(ComponentType type);
        ComponentClass GetComponent(string code);

        PropertyItem GetProperty(ComponentType type, string propertyName);
        IList<PropertyItem> GetProperties(ComponentType type);

        ConstructType GetConstructType(ConstructTypeID constructTypeId);

        ConstructType GetConstructType(string id);

        IList<ConstructType> GetConstructTypes(ComponentType type);


        /// <summary>
        /// These conversions come in pairs, turning lists of types or ids into text and back.
        /// </summary>
        string ConvertComponentTypesToString(IList<ComponentType> types);
        IList<ComponentType> ConvertStringToComponentTypes(string typesStr);

        string ConvertConstructTypeIdsToString(IList<ConstructTypeID> ids);
        IList<ConstructTypeID> ConvertStringToConstructTypeIds(string idsStr);

        void Clear();

        /// <summary>
        /// The current project's filters of its components' groups, floors and component classes (null
        /// while no project is open).
        /// </summary>
        BriraLin.RAC.Core.Core.FilterManager.IFilterManager GroupFilterManager { get; }
        BriraLin.RAC.Core.Core.FilterManager.IFilterManager FloorFilterManager { get; }
        BriraLin.RAC.Core.Core.FilterManager.IFilterManager ComponentFilterManager { get; }

        /// <summary>
        /// Another product's construction groups the project output XML lists; empty here.
        /// </summary>
        IList<BriraLin.RAC.Core.DB.ProjectDataEntity.KcComponentGroup> KcComponentGroup { get; }
        IList<BriraLin.RAC.Core.DB.ProjectDataEntity.McComponentGroup> McComponentGroup { get; }
        IList<BriraLin.RAC.Core.DB.ProjectDataEntity.FWallCompGroup> FWallCompGroup { get; }

        /// <summary>
        /// The rule screens' model record service (another product's records: none here).
        /// </summary>
        BriraLin.RAC.Core.Core.RevitModel.GroupRequestManager RequestManager { get; }

        /// <summary>
        /// The component instances of the active project model (null while no project is open).
        /// </summary>
        IModelComponentManager ComponentManager { get; }
    }
}
