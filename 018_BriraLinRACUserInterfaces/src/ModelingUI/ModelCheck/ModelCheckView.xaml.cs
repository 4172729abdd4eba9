/*
 * A model check window exported through MEF with a non-shared creation policy, so each import gets
 * a new window; its view model is injected into the DataContext and disposed when the window
 * closes.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.ViewModels;
using System.Windows.Controls;
using System.Windows;
using BriraLin.RAC.Modeling.Core.ModelCheck.Core;


namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck
{
    /// <summary>
    /// Interaction logic for ModelCheckView.xaml
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ModelCheckWindow
    {
        /// <summary>
        /// MEF sets this import after construction; the getter returns null while DataContext holds
        /// anything other than this view model type.
        /// </summary>
        [Import]
        public ModelCheckWindowViewModel ViewModel
        {
            get
            {
                return this.DataContext as ModelCheckWindowViewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }

        public ModelCheckWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view model is disposed only if it implements IDisposable; closing is not cancelled
        /// here.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if(this.DataContext is IDisposable)
                (this.DataContext as IDisposable).Dispose();
        }
    }
}
