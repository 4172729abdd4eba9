using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.JiaoShouJiaCreator
{
    /// <summary>
    /// What the scaffolding creation names beside its own text: whether components already made
    /// on the lines give way to the new ones.
    /// </summary>
    public partial class CreateJsjComponents
    {
        /// <summary>
        /// Asks whether the scaffolding components already made on the lines are unloaded (removed)
        /// for the new ones; yes removes them.
        /// </summary>
        private bool SelectModelInstanceToUnload(IList<ModelInstance> instances, string layerName, string componentName)
        {
            string question = string.Format("{0}的{1}已有{2}个构件，是否卸载后重新创建？", layerName, componentName, instances.Count);
            if (MessageBox.Show(question, "脚手架", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return false;
            }
            foreach (ModelInstance instance in instances)
            {
                this.modelComponentManager.RemoveComponentInstance(instance);
            }
            return true;
        }
    }

    /// <summary>The component categories the scaffolding creation looks definitions up by.</summary>
    public static class Category
    {
        public static readonly CategoryName JiaoShouJia = new CategoryName("脚手架");
    }

    /// <summary>A component category by its name.</summary>
    public class CategoryName
    {
        public CategoryName(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>Lookups of a project's component manager: its storeys and definitions.</summary>
    public static class JsjComponentManagerExtensions
    {
        /// <summary>The storey of that full name in the project the manager belongs to.</summary>
        public static Layer FindLayerByFullName(this IModelComponentManager components, string fullName)
        {
            IRevitModel model = ModelOf(components);
            return model == null ? null : model.ProjLayerMgr.Layers.FirstOrDefault(l => l.FullName == fullName);
        }

        /// <summary>The scaffolding definition of the storey (its first).</summary>
        public static ModelDefine FindJiaoShouJiaDefine(this IModelComponentManager components, Layer layer)
        {
            return components.GetComponentDefines(layer.Id, ComponentType.JiaoShouJia).FirstOrDefault();
        }

        public static IList<ModelDefine> FindModelDefines(this IModelComponentManager components, ComponentType type)
        {
            return components.GetComponentDefines(type);
        }

        /// <summary>The component type of a category name (脚手架 and the types' other spellings).</summary>
        public static ComponentType FindComponentTypeByName(this IModelComponentManager components, string name)
        {
            ComponentType type;
            if (Enum.TryParse(name, out type))
            {
                return type;
            }
            IComponentGroupManager groups = MefContainer.Container.GetExportedValueOrDefault<IComponentGroupManager>();
            var found = groups == null ? null : groups.ComponentClasses.Values.SelectMany(c => c).FirstOrDefault(c => c.Name == name);
            return found == null ? default(ComponentType) : found.TypeId;
        }

        private static IRevitModel ModelOf(IModelComponentManager components)
        {
            IRevitModelManager manager = MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            return manager == null ? null : manager.RevitModels.FirstOrDefault(m => m.ModelComponentManager == components);
        }
    }
}
