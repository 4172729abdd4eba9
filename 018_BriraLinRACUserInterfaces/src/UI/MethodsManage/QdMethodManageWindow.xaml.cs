/*
 * Hosts the method-management window, a new instance per MEF import. Its first Loaded event passes
 * the data context's upholder to Initialize, which sets up the imported view model, enlarges the
 * window for single-method management and brings it to the front.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using BriraLin.RAC.UserInterfaces.Common;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.Interfaces;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage
{
    [Export]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class QdMethodManageWindow : BimWindowBase
    {
        [Import]
        public QdMethodManageViewModel ViewModel { get; set; }

        public QdMethodManageWindow()
        {
            InitializeComponent();
        }
        public void Initialize(IMethodUpholder upholder)
        {
            ViewModel.InitUpholder(upholder);

            if (ViewModel.ManageSingle)
            {
                // Each run doubles the size again, so a height of 300 becomes 600.
                this.Height *= 2;
                this.MinHeight *= 2;
            }

            Activate();

            // Turning Topmost on and straight off raises the window above others without pinning
            // it there.
            this.Topmost = true;
            this.Topmost = false;

            Binding();
        }
        private void Binding()
        {
        }
        /// <summary>
        /// Loaded can fire more than once; this flag limits Initialize, and its size doubling, to
        /// the first Loaded event.
        /// </summary>
        private bool _initialized;
        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            if (_initialized)
            {
                return;
            }
            // DataContext must already be a QdMethodManageViewModel when the window loads; any
            // other type makes this cast throw.
            Initialize(((QdMethodManageViewModel)DataContext).MethodUpholder);
            _initialized = true;
        }
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }
    }
}
