/*
 * Window for group conversion whose DataContext is the MEF-imported GroupConvertViewModel. Each
 * resolve yields a new window, and the imported property only reads and writes DataContext, so
 * XAML bindings resolve against whatever view model MEF injects.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;

using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.GroupConvert.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.GroupConvert
{
    /// <summary>
    /// GroupConvertWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class GroupConvertWindow : BimWindowBase
    {
        public GroupConvertWindow()
        {
            InitializeComponent();

        }

        [Import]
        public GroupConvertViewModel GroupConvertViewModel
        {
            get
            {
                // Returns null until an import or assignment has set a context.
                if (DataContext == null)
                {
                    return null;
                }

                return ((GroupConvertViewModel)this.DataContext);
            }
            set
            {
                this.DataContext = value;
            }
        }
    }
}
