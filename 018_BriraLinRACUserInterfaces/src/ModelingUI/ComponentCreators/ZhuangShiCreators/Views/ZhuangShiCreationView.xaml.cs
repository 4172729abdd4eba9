using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

using BriraLin.RAC.Core.DB.DbSource;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Common;


using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.ViewModels;
using BriraLin.RAC.Core.Interfaces.Runtime;
using BriraLin.RAC.Core.Interfaces.Primitives;
using BriraLin.RAC.UserInterfaces.Common;
using Microsoft.Practices.Prism.Events;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators;
using Microsoft.Practices.Prism;

using System.Data.SqlClient;
using BriraLin.RAC.DbAccess;
using BriraLin.RAC.UserInterfaces.Common.Messages;

using BriraLin.RAC.Core.Utility;

using BriraLin.RAC.Core.Utility.Extensions;
using BriraLin.RAC.Modeling.GeometryModeling.UIControl;
using BriraLin.RAC.Modeling.GeometryModeling.Geometry3DExtension;
using BriraLin.RAC.Modeling.GeometryModeling.Geometry3DExtension.Extends;
using BriraLin.RAC.Modeling.GeometryModeling.Geometry3DExtension.Controls;
using BriraLin.RAC.Modeling.GeometryModeling.Geometry3DExtension.CooridinateSystems;
using BriraLin.RAC.UserInterfaces.ComponentCreators.ZhuangShiCreators.ViewModels;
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
            // MEF fills this import after the constructor runs, so it is still null inside the
            // constructor.
            get;
            set;
        }

        /// <summary>
        /// 装饰创建视图
        /// </summary>
        public ZhuangShiCreationView()
        {
            // Unlike the room dialogs, this window does not set its DataContext here, so bindings
            // depend on whatever assigns it later.
            InitializeComponent();
        }
    }
}
