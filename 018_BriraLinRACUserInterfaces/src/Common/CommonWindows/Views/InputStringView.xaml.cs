/*
 * A window whose ViewModel property is its DataContext, so the InputStringViewModel that MEF
 * imports becomes the binding source for the XAML; each import gets a new window.
 */
using Microsoft.Practices.Prism.Events;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using BriraLin.RAC.UserInterfaces.Common.CommonWindows.ViewModels;

namespace BriraLin.RAC.UserInterfaces.Common.CommonWindows.Views
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class InputStringView : BimWindowBase
    {
        /// <summary>
        /// 操作赋值窗体的数据集
        /// </summary>
        [Import]
        public InputStringViewModel ViewModel
        {
            // Returns null when DataContext holds anything other than an InputStringViewModel.
            get { return DataContext as InputStringViewModel; }
            set { DataContext = value; }
        }

        public InputStringView()
        {
            InitializeComponent();

        }

    }
}
