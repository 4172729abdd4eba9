/*
 * A WPF user control that MEF exports with a new instance for each import. Its constructor only
 * loads the content defined in XAML.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common;
using Microsoft.Practices.Prism.Regions;
using System.Windows.Threading;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.GroupConvert.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.GroupConvert.Controls
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class GroupConvertControl : UserControl
    {
        #region Fields
        private bool isInitialized;
        #endregion
        #region Construction
        public GroupConvertControl()
        {
            // InitializeComponent must run before any element named in the XAML is used.
            InitializeComponent();
        }
        #endregion
    }
}
