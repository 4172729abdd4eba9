/*
 * WPF window exported through MEF that shows a LocateComponentViewModel and hands it the Revit
 * application, a window handle, the element and the component to locate. With the NonShared
 * policy, every import gets its own window instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.ComponentModel.Composition;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Common.LocateComponent.ExternalEvent;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.Common.LocateComponent
{
    /// <summary>
    /// LocateComponentWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class LocateComponentWindow : BimWindowBase
    {
        UIApplication _uiApp;
        IntPtr _mainWindowHandle;
        LocateComponentViewModel viewModel;

        /// <summary>
        /// The MEF import also sets DataContext, so bindings in the XAML resolve against the
        /// injected view model.
        /// </summary>
        [Import]
        public LocateComponentViewModel ViewModel
        {
            get { return viewModel; }
            set
            {
                viewModel = value;
                this.DataContext = value;
            }
        }

        public LocateComponentWindow()
        {            
            InitializeComponent();
        }

        protected override void OnClosed(EventArgs a)
        {
            base.OnClosed(a);
        }

        /// <summary>
        /// Needs ViewModel set beforehand, because the view model is called first. Also records the
        /// active graphical view on the application object.
        /// </summary>
        public void Initialize(UIApplication uiApp, IntPtr handle, Element element, ModelInstance component)
        {
            viewModel.Initialize(uiApp, handle, element, component);
            _uiApp = uiApp;
            _mainWindowHandle = handle;

            ((App)App.Current).CurrentRevitActiveView = _uiApp.ActiveUIDocument.ActiveGraphicalView;
        }

        public void ApplyTransparencyForFirstTime()
        {
            // Forwards a fixed pair of 0.65f values to the view model's ApplyTransparency.
            viewModel.ApplyTransparency(0.65f, 0.65f);
        }
    }
}
