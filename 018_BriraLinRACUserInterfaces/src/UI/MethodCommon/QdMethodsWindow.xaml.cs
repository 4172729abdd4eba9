using System;
using System.Linq;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Windows;
using System.Windows.Forms;
using BriraLin.RAC.Core;
using Label = System.Windows.Controls.Label;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon
{
    /// <summary>
    ///     QdMethodsWindow.xaml 的交互逻辑
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class QdMethodsWindow : BimWindowBase
    {
        /// <summary>
        /// MEF sets this property only after the constructor returns, so the constructor's null
        /// checks see it unset unless a derived constructor assigns it first.
        /// </summary>
        [Import]
        public QdMethodsWindowViewModel ViewModel { get; set; }

        #region Constructor

        public QdMethodsWindow()
        {
            // When created through MEF the import is still null here, so no view host or PinTop
            // handler is attached by this constructor.
            if (ViewModel != null)
            {
                ViewHostControl = ViewModel.QdTabUserControlViewModel;
            }
            this.DataContext = ViewModel;
            this.InitializeComponent();
            // Any double-click in the window closes it unless hidden mode is on; derived windows
            // inherit this handler too.
            this.MouseDoubleClick += (s, e) =>
            {
                if (_isHideMode == false)
                {
                    this.Close();
                }
            };
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged += (s, e) =>
                {
                    // Only a PinTop change closes the window; every other property change is
                    // ignored.
                    if (e.PropertyName != "PinTop") return;
                    if (_isHideMode == false)
                    {
                        this.Close();
                    }
                };
            }
        }

        #endregion

        #region Property/Get/Set

        /// <summary>
        /// 工序流程双击时传出
        /// </summary>
        public event Action<QdItemViewModel> QdUserDoubleClickEvent;
        /// <summary>
        /// 结算单双击时传出
        /// </summary>
        public event Action<DeItemViewModel> DeUserDoubleClickEvent;

        public void UpdateQdZy(ComponentType type, string zyno)
        {
            ViewModel.QdTabUserControlViewModel.CsCxPrjViewModel.Track.SelectedComponentType = type;
            // Leaves SelectedType null when no entry in ComponentTypes matches the given type.
            ViewModel.QdTabUserControlViewModel.CsCxPrjViewModel.Track.SelectedType = ViewModel.QdTabUserControlViewModel.CsCxPrjViewModel.Track.ComponentTypes.FirstOrDefault(it => it.DicComponentType == type);
            // Reads the column multiplier for this component type and trade number; the type is
            // passed by its enum name.
            ViewModel.QdTabUserControlViewModel.GetChildViewModel<QdUserControlViewModel>().SelectionColumnMultiplier =
                ViewModel.QdTabUserControlViewModel.DataManager.GetQdTzByprojectZy(type.ToString(), zyno);
        }

        public void UpdateQd()
        {
            // The "as" cast yields null when the selected item is not a ComBimbase, and that null
            // is still passed on.
            ViewModel.QdTabUserControlViewModel.CsCxPrjViewModel.ComBimbaseId = ViewModel.QdTabUserControlViewModel.CsCxPrjViewModel.CXInformation.SelectedItem as ComBimbase;
            ViewModel.QdTabUserControlViewModel.CsCxPrjViewModel.CxInformationSelectionChanged();
        }

        public void Initliaize()
        {
            ViewModel.Initialize();
        }

        private bool _isHideMode;

        public bool IsHideMode
        {
            get { return _isHideMode; }
            set { _isHideMode = value; }
        }

        /// <summary>
        /// Disposes the view model before the base handler runs, even if the close is later
        /// cancelled.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            ViewModel.Dispose();
            base.OnClosing(e);
        }
        #endregion

    }
}
