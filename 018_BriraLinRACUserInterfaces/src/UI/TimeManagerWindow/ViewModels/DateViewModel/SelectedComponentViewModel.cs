/*
 * Keeps the names of a selected component group, component class and component instance, together
 * with the selected ModelInstance object itself. Each setter only stores its value and raises no
 * PropertyChanged, although the class derives from NotificationObject.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel
{
    public class SelectedComponentViewModel : NotificationObject
    {
        #region 属性

        /// <summary>
        /// 选中的构件分组名称
        /// </summary>
        private string _componentGroup;
        /// <summary>
        /// Backed by _componentGroup; the setter assigns the value without raising a change
        /// notification.
        /// </summary>
        public string ComponentGroupName
        {
            get { return _componentGroup; }
            set
            {
                _componentGroup = value;
            }
        }

        /// <summary>
        /// 选中的构件类名称
        /// </summary>
        private string _componentClass;
        public string ComponentClassName
        {
            get { return _componentClass; }
            set { _componentClass = value; }
        }

        /// <summary>
        /// 选中构件实例名称
        /// </summary>
        private string _componentInstance;
        public string ComponentInstanceName
        {
            get { return _componentInstance; }
            set { _componentInstance = value; }
        }

        /// <summary>
        /// 选中的构件实例
        /// </summary>
        private ModelInstance _selectedInstance;
        /// <summary>
        /// Holds the instance object; the name strings above are stored separately and nothing here
        /// keeps them in step with it.
        /// </summary>
        public ModelInstance ComponentInstance
        {
            get { return _selectedInstance; }
            set { _selectedInstance = value; }
        }
        #endregion
    }
}
