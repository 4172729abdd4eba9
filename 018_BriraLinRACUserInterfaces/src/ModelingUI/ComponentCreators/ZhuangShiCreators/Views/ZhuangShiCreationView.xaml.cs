/*
 * Window that lists a caller-given set of decoration component types by display name and records
 * in ButtonLogic which button closed it. The list constructor starts ButtonLogic at
 * GlobalConstants.Cancle, so a window closed by any other means reads as cancelled. OnOk and
 * OnCancel set the value and then close. GlobalConstants holds the two strings that callers
 * compare ButtonLogic against.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;


using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.ViewModels;
using BriraLin.RAC.UserInterfaces.Common;
using Microsoft.Practices.Prism.Events;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators;
using Microsoft.Practices.Prism;

using System.Data.SqlClient;


using System.Xml.Serialization;
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.Views
{
    /// <summary>
    /// ZhuangShiCreationView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ZhuangShiCreationView : BimWindowBase
    {
        /// <summary>
        /// 装饰创建视图模型
        /// </summary>
        [Import]
        public ZhuangShiCreationViewModel ViewModel
        {
            get;
            set;
        }

        /// <summary>
        /// 装饰创建视图
        /// </summary>
        public ZhuangShiCreationView()
        {
            // Used alone, this constructor leaves ButtonLogic null until one of the buttons is
            // clicked.
            InitializeComponent();
        }

        /// <summary>
        /// The decoration window offering the given finish types (in their order); ButtonLogic
        /// tells how it was closed.
        /// </summary>
        public ZhuangShiCreationView(IList<ComponentType> componentTypes)
            : this()
        {
            ButtonLogic = GlobalConstants.Cancle;
            // Each type becomes a display string, kept in the caller's order; for example,
            // [TianPeng, QiangMian] shows 天棚 and then 墙面.
            ComboBoxType.ItemsSource = componentTypes.Select(TypeName).ToList();
            // An empty list gives index -1, meaning nothing is selected; otherwise the first entry
            // is preselected.
            ComboBoxType.SelectedIndex = componentTypes.Count > 0 ? 0 : -1;
        }

        /// <summary>GlobalConstants.Ok after 确定, GlobalConstants.Cancle otherwise.</summary>
        public string ButtonLogic { get; private set; }

        private static string TypeName(ComponentType type)
        {
            switch (type)
            {
                case ComponentType.QiangMian: return "墙面";
                case ComponentType.QiangQun: return "墙裙";
                case ComponentType.QiTaMian: return "其他面";
                case ComponentType.TiJiao: return "踢脚";
                case ComponentType.TianPeng: return "天棚";
                // Types without a Chinese label fall back to their enum member name.
                default: return type.ToString();
            }
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            ButtonLogic = GlobalConstants.Ok;
            Close();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            ButtonLogic = GlobalConstants.Cancle;
            Close();
        }
    }

    /// <summary>How the decoration window was closed.</summary>
    public static class GlobalConstants
    {
        public const string Ok = "OK";
        public const string Cancle = "Cancel";
    }
}
