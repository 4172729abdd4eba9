namespace BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;

    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;

    using BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage.ViewModels;

    /// <summary>
    /// Locate Component Soe
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class LocateComponentView : BimWindowBase
    {
        private bool loadOnClipboard;

        /// <summary>
        /// Current Locate model - for VM
        /// </summary>
        [Import]
        public LocateComponentViewModel ViewModel { get; set; }

        /// <summary>
        /// Standart Init
        /// </summary>
        public LocateComponentView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// When windows closed
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnClosed(EventArgs e)
        {
            // Only the base closing behaviour runs; the clipboard flag is not used.
            base.OnClosed(e);
        }

        /// <summary>
        /// Init the LocateComponentView
        /// </summary>
        /// <param name="uiApp">current uiApp</param>
        /// <param name="nativeHandle">Native Handle - reguired to work With Autodesk</param>
        /// <param name="listel"> Element List</param>
        /// <param name="errorMessageItemViewModel">current ErrorMessageItemViewModel</param>
        /// <param name="loadOnClipboard">load Settings</param>
        public void Initialize(UIApplication uiApp, IntPtr nativeHandle, IList<Autodesk.Revit.DB.Element> listel, ErrorMessageItemViewModel errorMessageItemViewModel, bool loadOnClipboard = true)
        {
            // Clears the owner, so this window is not tied to another window's lifetime.
            this.Owner = null;

            if (errorMessageItemViewModel != null)
            {
                // The title is taken from the error description; other arguments are not used
                // here.
                ViewModel.Title = errorMessageItemViewModel.ErrorDescription;
            }
        }

        /// <summary>
        /// Apply some sets
        /// </summary>
        public void ApplyTransparencyForFirstTime()
        {
        }
    }
}
