/*
 * Wraps a ModelInstance as a node in a tree list, holding the instance, a display name set from
 * outside and a Children collection of nested nodes. ComponentInstanceId reads the instance's Id
 * on every call. Solid, by contrast, is the instance's solid as read at the last RefreshSolid
 * call.
 */
using System;
using System.Collections.ObjectModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.CheckComponent.ViewModels
{
    /// <summary>
    /// 构件实例的封装
    /// </summary>
    public class ModelInstanceDisplayer
    {
        /// <summary>
        /// 对应的构件实例
        /// </summary>
        private ModelInstance _associatedComponentInstance;

        /// <summary>
        /// 显示在树形列表上的内容
        /// </summary>
        private string _displayName;

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="instance"></param>
        public ModelInstanceDisplayer(ModelInstance instance)
        {
            // Children is created here so nodes can be added at once; ComponentInstanceId reads
            // the instance's Id and so needs instance to be non-null.
            this.AssociatedComponentInstance = instance;
            Children = new ObservableCollection<ModelInstanceDisplayer>();
        }

        /// <summary>
        /// 对应的构件实例
        /// </summary>
        public ModelInstance AssociatedComponentInstance
        {
            get { return _associatedComponentInstance; }
            private set { _associatedComponentInstance = value; }
        }

        /// <summary>
        /// 显示的名称
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        /// <summary>
        /// 实体的id
        /// </summary>
        public Guid ComponentInstanceId { get { return this.AssociatedComponentInstance.Id; } }

        /// <summary>
        /// 构件实例当前的实体
        /// </summary>
        public BriraLin.RvtWrapper.Core.DB.ISolid Solid { get; private set; }

        /// <summary>
        /// 刷新构件实例的实体
        /// </summary>
        public static void RefreshSolid(ModelInstanceDisplayer displayer)
        {
            // A null displayer or null instance makes this do nothing, and Solid stays as before:
            // null until a first refresh succeeds.
            if (displayer != null && displayer.AssociatedComponentInstance != null)
                displayer.Solid = displayer.AssociatedComponentInstance.Solid;
        }

        /// <summary>
        /// 子级别
        /// </summary>
        public ObservableCollection<ModelInstanceDisplayer> Children { get; private set; }
    }
}
