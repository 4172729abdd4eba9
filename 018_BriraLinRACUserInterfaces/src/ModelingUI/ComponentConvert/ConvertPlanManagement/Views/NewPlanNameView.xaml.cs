using System.ComponentModel.Composition;
using System.Windows;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.Views
{
    /// <summary>
    /// Окно ввода имени нового плана
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class NewPlanNameView : BimWindowBase
    {
        #region Constructor
        /// <summary>
        /// Конструктор окна ввода имени нового плана
        /// </summary>
        public NewPlanNameView()
        {
            // The text box exists only after InitializeComponent, so the Loaded handler can reach
            // it.
            InitializeComponent();
            // Selection is deferred until load so the whole name can be replaced by typing.
            Loaded += NewPlanNameView_OnLoaded;
        } 
        #endregion

        #region Import NewPlanNameViewModel
        /// <summary>
        /// Объект вью-модели окна ввода имени нового плана
        /// </summary>
        [Import]
        public NewPlanNameViewModel NewPlanNameViewModel
        {
            // The view model lives only in DataContext; any other DataContext makes this return
            // null.
            get { return DataContext as NewPlanNameViewModel; }
            set
            {
                DataContext = value;
                // The view model's DialogResult closes the window with that result.
                value.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == "DialogResult") DialogResult = value.DialogResult;
                };
            }
        }
        #endregion

        /// <summary>
        /// The name box (as the rename and copy dialogs name it).
        /// </summary>
        public System.Windows.Controls.TextBox txtName
        {
            get { return NewPlanName; }
        }

        private void NewPlanNameView_OnLoaded(object sender, RoutedEventArgs e)
        {
            NewPlanName.SelectAll();
        }
    }
}
