using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Common;

namespace BriraLin.RAC.UserInterfaces.UI.CommonControl.Controls
{
    /// <summary>
    /// ExpressionControl.xaml 的交互逻辑
    /// </summary>
    public partial class ExpressionControl : UserControl
    {
        /// <summary>
        /// The control is only a XAML shell with no members of its own; the constructor does
        /// nothing beyond loading the markup.
        /// </summary>
        public ExpressionControl()
        {
            InitializeComponent();
        }
    }
}
