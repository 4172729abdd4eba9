/*
 * Dialog for editing a user-defined key, created through MEF with a new window per request.
 * Assigning ViewModel makes it the DataContext and ties the view model's
 * DefineKeyWindowDialogResult to the window's DialogResult.
 */
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.CommonControls.ComponentMapping.ViewModels;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.CommonControls.ComponentMapping
{
    /// <summary>
    /// 个性化键编辑
    /// </summary>
    [Export]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class UserDefineKeyWindow : BimWindowBase
    {
        /// <summary>
        /// MEF composition assigns this, so the view model is wired up before the window is shown.
        /// </summary>
        [Import]
        public UserDefineKeyWindowViewModel ViewModel
        {
            // Returns null when the DataContext is not a UserDefineKeyWindowViewModel.
            get { return DataContext as UserDefineKeyWindowViewModel; }
            set
            {
                // Every assignment adds another handler, and an earlier view model keeps its own
                // handler.
                DataContext = value;
                // The view model's result closes the window with that result.
                value.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == "DefineKeyWindowDialogResult") DialogResult = value.DefineKeyWindowDialogResult;
                };
            }
        }
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public UserDefineKeyWindow()
        {
            InitializeComponent();
        }
        #endregion
    }
}
