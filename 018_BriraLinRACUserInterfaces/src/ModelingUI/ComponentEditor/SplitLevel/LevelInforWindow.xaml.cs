using System.ComponentModel.Composition;
using System.Windows;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.SplitLevel.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.SplitLevel
{
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class LevelInforWindow : BimWindowBase
    {
        private bool _ifWindow = false;

        /// <summary>
        /// Filled by MEF after construction, so it is still null inside the constructor.
        /// </summary>
        [Import]
        public LevelInforWindowViewModel ViewModel { set; get; }

        public LevelInforWindow()
        {
            InitializeComponent();
        }
    }
}
