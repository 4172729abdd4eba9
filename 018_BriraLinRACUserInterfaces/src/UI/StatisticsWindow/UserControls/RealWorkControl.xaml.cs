/*
 * Code-behind for the real-work quantity view. The parameterless constructor creates a
 * RealWorkViewModel, links it back to this control and wires mouse handlers on the two FlexGrids.
 * The IStatisticsMain constructor chains to it, then sets DataContext and OwnerWindow. The
 * handlers read OwnerWindow only when they fire, so it must be set before the user clicks a grid.
 * Initialize only stores the UIApplication.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces;
using BriraLin.RAC.UserInterfaces.Common.Utils;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.UserControls
{
	/// <summary>
	/// 实物工程量
	/// </summary>
	public partial class RealWorkControl : UserControl
	{
		private UIApplication _uiApplication;

		public StatisticsMainWindow OwnerWindow { get; set; }

		private RealWorkViewModel _realWorkViewModel;

		public RealWorkViewModel ViewModel
		{
			get { return _realWorkViewModel; }
			set { _realWorkViewModel = value; }
		}

		public RealWorkControl()
		{
			this.InitializeComponent();

			#region 绑定FlexGrid事件
			// The handlers bound here use this view model, which is also the control's ViewModel.
			var realWorkViewModel = new RealWorkViewModel();
			realWorkViewModel.OwnerControl = this;
			this.ViewModel = realWorkViewModel;
			this.BindingFlexGridEvent(realWorkViewModel);
			#endregion

			this.Loaded += this.RealWorkControl_Loaded;
		}

		/// <summary>
		/// 实物工程量 of the statistics window's view model (its grids bind the statistics).
		/// </summary>
		public RealWorkControl(IStatisticsMain statisticsMain)
			: this()
		{
			DataContext = statisticsMain;
			// The as cast yields null when MainWindow is not a StatisticsMainWindow, and the grid
			// handlers would then throw when calling CenterPopup.
			OwnerWindow = statisticsMain.MainWindow as StatisticsMainWindow;
		}

		/// <summary>
		/// 绑定FlexGrid事件
		/// </summary>
		/// <param name="realWorkViewModel"></param>
		public void BindingFlexGridEvent(RealWorkViewModel realWorkViewModel)
		{
			//构件列表双击事件
			this.realWorkListGrid.MouseDoubleClick += (sender, args) =>
																	{
																		FlexGridHelper.FgMouseDoubleClick(realWorkListGrid);
                                                                        var flexGrid = sender as C1FlexGrid;
																		OwnerWindow.CenterPopup(flexGrid, args, false);
																	};

			//构件列表单击事件
			this.realWorkListGrid.MouseDown += (sender, args) =>
															{
                                                                var flexGrid = sender as C1FlexGrid;
																OwnerWindow.CenterPopup(flexGrid, args, false);
															};

			//部件列表双击事件
			this.methodListGrid.MouseDoubleClick += (sender, args) =>
																{
																	// After FgMouseDoubleClick this moves the view to
																	// the view model's current FilterModelInstanceItem
																	// instead of opening a popup.
																	FlexGridHelper.FgMouseDoubleClick(methodListGrid);
																	//选择构件
																	realWorkViewModel.ChangeScollViewer(realWorkViewModel.FilterModelInstanceItem);
																};

			//部件列表单击事件
			this.methodListGrid.MouseDown += (sender, args) =>
															{
															   var flexGrid = sender as C1FlexGrid;
																// methodListGrid passes true to CenterPopup, where
																// both realWorkListGrid handlers pass false.
																OwnerWindow.CenterPopup(flexGrid, args, true);
															};
		}

		void RealWorkControl_Loaded(object sender, RoutedEventArgs e)
		{

		}

		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="uiApplication"></param>
		public void Initialize(UIApplication uiApplication)
		{
			_uiApplication = uiApplication;
		}

		/// <summary>
		/// 工作实例flag
		/// </summary>
		private bool _isLoaded;
	}

}
