/*
 * Holds the display data of one node in the component tree. On top of what CheckableTreeNode
 * supplies, it adds a unique id, a shown flag, a model instance, an icon path and a level. The
 * pane view model gives category nodes an empty id and model-file nodes the model's id. Only
 * component-instance nodes get a ComponentInstance.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.SelectComponentsPane.ViewModelDatas
{
    /// <summary>
    ///     构件树中一个构件的视图数据
    /// </summary>
    public class ComponentViewModelData : CheckableTreeNode
    {
        private string _uniqueId;
        private bool _isShown;
        private ModelInstance _modelInstance;
        private double _level;

        /// <summary>
        ///     构件在Revit项目中的唯一Id
        /// </summary>
        public string UniqueId
        {
            get { return _uniqueId; }
            set { _uniqueId = value; }
        }

        /// <summary>
        ///     构件是否正在显示
        /// </summary>
        public bool IsShown
        {
            get { return _isShown; }
            set { _isShown = value; }
        }

        /// <summary>
        ///     构件模型实例
        /// </summary>
        public ModelInstance ComponentInstance
        {
            get { return _modelInstance; }
            set { _modelInstance = value; }
        }

        /// <summary>
        ///     节点图标路径
        /// </summary>
        public string IconPath { get; set; }

        /// <summary>
        /// Set from App.LevelOf only on component-instance nodes. Category and model-file nodes
        /// keep the default 0.
        /// </summary>
        public double Level
        {
            get { return _level; }
            set { _level = value; }
        }
    }
}
