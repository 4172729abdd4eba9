using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Impl.UndoRedo
{
    /// <summary>
    /// The software's own data the undo records make components again with: its component groups
    /// and classes.
    /// </summary>
    public static class ConfigDataManager
    {
        public static IComponentGroupManager SystemInfo
        {
            get { return MefContainer.Container.GetExportedValue<IComponentGroupManager>(); }
        }
    }

    /// <summary>
    /// The id an instance takes when it is made again under another one; none is recorded here.
    /// </summary>
    public static class MapIDUpateFact
    {
        private static Guid? changeId;

        public static bool IsUpdate()
        {
            return changeId.HasValue;
        }

        public static Guid GetChangeID()
        {
            return changeId.GetValueOrDefault();
        }
    }

    /// <summary>
    /// A model define made for a category name: of the component class of that name (none: no type),
    /// with the category's parameters.
    /// </summary>
    public class ModelDefinitionForCategoryNameSD : ModelDefine
    {
        public ModelDefinitionForCategoryNameSD(string categoryName, string parameterGroup, Dictionary<string, string> parameters, IComponentGroupManager systemInfo)
            : base(null, Guid.Empty, TypeOf(categoryName, systemInfo))
        {
            Name = categoryName;
            ParameterGroup = parameterGroup;
            Parameters = parameters;
        }

        public string ParameterGroup { get; private set; }

        public IDictionary<string, string> Parameters { get; private set; }

        private static ComponentType TypeOf(string categoryName, IComponentGroupManager systemInfo)
        {
            var componentClass = systemInfo.GetComponent(categoryName);
            return componentClass == null ? ComponentType.Null : componentClass.TypeId;
        }
    }
}

namespace BriraLin.RAC.Impl
{
    /// <summary>
    /// The component store and the open document as the undo executors reach them.
    /// </summary>
    public static class UndoRedoComponents
    {
        /// <summary>
        /// Removes the instance of this id (the place names do not matter here: ids are unique).
        /// </summary>
        public static void RemoveInstance(this IModelComponentManager manager, string profession, string speciality, string space, Guid id)
        {
            var instance = manager.GetComponentInstance(id);
            if (instance != null)
            {
                manager.RemoveComponentInstance(instance);
            }
        }

        /// <summary>
        /// The model define of this name, or null.
        /// </summary>
        public static ModelDefine GetModelDefinitionByCatagoryName(this IModelComponentManager manager, string categoryName)
        {
            return manager.GetAllComponentDefines().FirstOrDefault(d => d.Name == categoryName);
        }

        /// <summary>
        /// Adds the instance, of this define (the place names do not matter here).
        /// </summary>
        public static void AddModelInstance(this IModelComponentManager manager, string profession, string speciality, string space, ModelDefine define, ModelInstance instance)
        {
            instance.ComponentDef = define;
            manager.AddComponentInstance(instance);
        }

        /// <summary>
        /// Ties the instance to the element of this id (none for -1), raising no change.
        /// </summary>
        public static void ResetModelInstanceId(this IModelComponentManager manager, ModelInstance instance, int elementId)
        {
            var document = MefContainer.Container.GetExportedValue<IRevitModelManager>().Document;
            instance.Instance = document == null ? null : document.GetAllElements().FirstOrDefault(e => e.Id.IntegerValue == elementId);
        }

        /// <summary>
        /// Deletes the elements of these ids from the open document.
        /// </summary>
        public static void RemoveSeletedElement(this IRevitModelManager manager, int[] elementIds)
        {
            var document = manager.Document;
            var ids = document.GetAllElements().Where(e => elementIds.Contains(e.Id.IntegerValue)).Select(e => e.Id).ToList();
            if (ids.Count > 0)
            {
                document.Delete(ids);
            }
        }

        /// <summary>
        /// Writes the property value into the instance's properties (a null value removes the property of
        /// that code).
        /// </summary>
        public static void SetInstanceProfessionProperty(this IRevitModelManager manager, InstancePropertyMap properties, string code, ProfessionProperty value, bool byDefine, bool refresh)
        {
            if (value == null)
            {
                properties.RemoveProfessionProperty(code);
            }
            else
            {
                properties.ModifyProfessionProperty(value);
            }
        }
    }
}
