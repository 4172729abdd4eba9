/*
 * Code-behind for the save window, exported by MEF as a non-shared part so each request gets a
 * fresh instance; the imported ViewModel is set after construction, so the constructor cannot use
 * it.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.MethodOperation;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Views
{
    /// <summary>
    /// MethodSaveWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class MethodSaveWindow : BimWindowBase
    {
        [Import]
        public MethodSaveViewModel ViewModel { get; set; }

        public MethodSaveWindow()
        {
            InitializeComponent();
        }
    }
}
