/*
 * One row of the colour dialog: the component category's display text, its colour, whether it is
 * ticked, and how its elements are looked up. Every setter notifies bindings through Prism's
 * property-changed event.
 */
using System.ComponentModel;
using System.Windows.Media;
using Microsoft.Practices.Prism.ViewModel;
using NotificationObject = Microsoft.Practices.Prism.ViewModel.NotificationObject;

namespace BriraLin.RAC.UserInterfaces.UI.ElementColorSet.ViewModels
{
    public class ColorSetItemViewModel : NotificationObject
    {
        private Color _color;
        /// <summary>
        /// 颜色
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                RaisePropertyChanged(() => Color);
            }
        }

        /// <summary>
        /// The service also uses this text as the key to find the row's component type, so it must
        /// stay as the service set it.
        /// </summary>
        private string _description;

        /// <summary>
        /// 类型描述信息
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                // Only Description skips the notification when the value is unchanged; the other
                // setters raise it on every assignment.
                if (_description == value)
                    return;
                _description = value;
                RaisePropertyChanged(() => Description);
            }
        }

        private bool _isSelect;
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelect
        {
            get { return _isSelect; }
            set
            {
                _isSelect = value;
                RaisePropertyChanged(() => IsSelect);
            }
        }

        /// <summary>
        /// The service reads this to choose its lookup. ComponentCategory rows resolve through
        /// their description; any other value returns all non-type elements of the current
        /// document.
        /// </summary>
        private NeedSetColorType _setColorType;
        /// <summary>
        /// 颜色的设置类型 用于判断构件的来源
        /// </summary>
        public NeedSetColorType SetColorType
        {
            get { return _setColorType; }
            set
            {
                _setColorType = value;
                RaisePropertyChanged(() => SetColorType);
            }
        }
    }
}
