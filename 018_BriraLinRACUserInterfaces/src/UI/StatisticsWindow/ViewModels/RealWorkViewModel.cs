/*
 * Backs the real-work statistics view. MEF creates a new instance for each import and passes in an
 * IRevitModelManager. The constructor builds the method list and a view over it, the real-work
 * list, the collapse/expand commands, two context menus and two grouping descriptions. Grid rows
 * come from RealWorkProcesser.RealWorkData, and after that data changes (cleared results, a
 * reloaded last result) UpdateRealWorkViewModel rebinds the owner control's grid. OwnerControl,
 * RealWorkProcesser and OwnerWindow are assigned from outside and must be set before the methods
 * that use them run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.GCL;
using BriraLin.RAC.ExtensionService.Core.RealWork.MethodOfWork;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Service;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.UserControls;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces;
using C1.WPF.FlexGrid;
using System.Windows.Controls.Primitives;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModels
{
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[Export]
	public partial class RealWorkViewModel : NotificationObject
	{
		#region Fields

		private RealWorkData selectedItem;
		private ObservableCollection<RealWorkData> realWorkList;
		private ObservableCollection<MethodData> methodInstances;
		private MethodData selectedMethodInstance;
		/// <summary>
		/// Built in the constructor as a view over methodInstances, so it reflects that
		/// collection's items.
		/// </summary>
		private ListCollectionView realWorkInstances;
		private RealWorkItemData selectedItemData;
		private ICommand collapseGroupRowCommand;
		private ICommand expandGroupRowCommand;
		private IRealWorkProcesser realWorkProcesser;
		private IExcelSourceViewer realWorkExcelSourceViewer;
		private readonly IRevitModelManager revitModelManager;
		private RealWorkControl ownerControl;
		private IStatisticsIoProcesser statisticsIoProcesser;
		private IRealWorkSummary realWorkSummary;
		private StatisticsManager statisticsManager;
		private StatisticsHelper statisticsHelper;

		#endregion

		#region Properties
		public RealWorkData SelectedItem
		{
			get
			{
				return selectedItem;
			}
			set
			{
				// The setters in this region raise PropertyChanged only when the new value
				// differs, so re-assigning the same instance does not refresh bindings.
				if (selectedItem != value)
				{
					selectedItem = value;

					base.RaisePropertyChanged(() => SelectedItem);
				}
			}
		}

		public ObservableCollection<RealWorkData> RealWorkList
		{
			get { return realWorkList; }
			set
			{
				if (realWorkList != value)
				{
					realWorkList = value; RaisePropertyChanged(() => RealWorkList);
				}
			}
		}

		public ObservableCollection<MethodData> MethodInstances
		{
			get
			{
				return methodInstances;
			}
			set
			{
				if (methodInstances != value)
				{
					methodInstances = value;
					base.RaisePropertyChanged(() => MethodInstances);
				}
			}
		}

		public MethodData SelectedMethodInstance
		{
			get
			{
				return selectedMethodInstance;
			}
			set
			{
				if (selectedMethodInstance != value)
				{
					selectedMethodInstance = value;
					RaisePropertyChanged(() => SelectedMethodInstance);
				}
			}
		}

		public ListCollectionView RealWorkInstances
		{
			get
			{
				return realWorkInstances;
			}
			set
			{
				if (realWorkInstances != value)
				{
					realWorkInstances = value;
					RaisePropertyChanged(() => RealWorkInstances);
				}
			}
		}

		public RealWorkItemData SelectedItemData
		{
			get
			{
				return selectedItemData;
			}
			set
			{
				if (selectedItemData != value)
				{
					selectedItemData = value;
					RaisePropertyChanged(() => SelectedItemData);
				}
			}
		}
		private void ClearRealWorkList()
		{
			// Removes from a snapshot because removing items from an ObservableCollection while
			// enumerating it directly would throw.
			foreach (var item in RealWorkList.ToList())
			{
				this.RealWorkList.Remove(item);
			}

		}

		#endregion

		#region Commands

		public ICommand CollaspeGroupRow
		{
			get { return collapseGroupRowCommand; }
			set { collapseGroupRowCommand = value; }
		}

		public ICommand ExpandGroupRow
		{
			get { return expandGroupRowCommand; }
			set { expandGroupRowCommand = value; }
		}

		/// <summary>
		/// CollaspeGroupRow and ExpandGroupRow run this method and ExpandAllGroups through
		/// DelegateCommands created in the constructor. They set IsExpanded on every entry of the
		/// processor's data, not on RealWorkList.
		/// </summary>
		private void CollapseAllGroups()
		{
			foreach (var data in RealWorkProcesser.RealWorkData)
			{
				data.IsExpanded = false;
			}
		}

		private void ExpandAllGroups()
		{
			foreach (var realWorkDatum in RealWorkProcesser.RealWorkData)
			{
				realWorkDatum.IsExpanded = true;
			}
		}

		/// <summary>
		/// Calls ClearRealWorkList only when the list is null or has no items; a non-empty list is
		/// left as it is.
		/// </summary>
		private void ClearEmptyRealWorkList()
		{
			if (RealWorkList == null || RealWorkList.Count == 0)
			{
				ClearRealWorkList();
			}
		}

		public bool IsQd { get; private set; }

		#endregion

		#region IRealWorkProcesser
		/// <summary>
		/// 加载工程量数据
		/// </summary>
		public IRealWorkProcesser RealWorkProcesser
		{
			get { return realWorkProcesser; }
			set
			{
				realWorkProcesser = value;
			}
		}

		#endregion

		#region ExcelViewer

		public IExcelSourceViewer RealWorkExcelSourceViewer
		{
			get { return realWorkExcelSourceViewer; }
			set
			{

				realWorkExcelSourceViewer = value;
			}
		}

		#endregion
		#region PopupMenu
		public ContextMenu GridContextMenu { get; private set; }
		public ContextMenu MethodGridContextMenu { get; private set; }

		/// <summary>
		/// 当前RealWorkControl
		/// </summary>
		public RealWorkControl OwnerControl
		{
			get { return ownerControl; }
			set { ownerControl = value; }
		}
		#endregion

		#region StatisticsIo

		public IStatisticsIoProcesser StatisticsIoProcesser
		{
			get { return statisticsIoProcesser; }
		}

		#endregion
		#region RealWorkSummary

		public IRealWorkSummary RealWorkSummary
		{
			get { return realWorkSummary; }
		}
		#endregion
		#region 
		public StatisticsManager StatisticsManager
		{
			get { return statisticsManager; }
		}

		#endregion
		#region//增加分层分组属性

		/// <summary>
		/// Both groupings use the same converter resource and differ only in the property path they
		/// group by: CommonBase.Name here, CommonBase.Code for GjbhGroup.
		/// </summary>
		public PropertyGroupDescription LayerInfoGroup { get; private set; }

		public PropertyGroupDescription GjbhGroup { get; private set; }
		/// <summary>
		/// 分层信息分组
		/// </summary>
		private void InitLayerInfoGroup()
		{
			LayerInfoGroup = new PropertyGroupDescription();
			// The cast requires the application resource under this key to be an IValueConverter;
			// otherwise an InvalidCastException is thrown while the view model is being
			// constructed.
			var converter = (IValueConverter)Application.Current.Resources["Ifc2X431LayerInfoConverter"];

			LayerInfoGroup.Converter = converter;
			if (LayerInfoGroup != null)
				LayerInfoGroup.PropertyName = "CommonBase.Name";
		}

		/// <summary>
		/// 项目编号分组
		/// </summary>
		private void InitGjbhGroup()
		{
			GjbhGroup = new PropertyGroupDescription();
			var converter = (IValueConverter)Application.Current.Resources["Ifc2X431LayerInfoConverter"];

			GjbhGroup.Converter = converter;
			if (GjbhGroup != null)
				GjbhGroup.PropertyName = "CommonBase.Code";
		}
		#endregion

		public void UpdateRealWorkViewModel()
		{
			if (OwnerControl == null) return;
			if (OwnerControl.RealWorkGrid == null) return;
			// Returns early only when both the grid's current source and the processor are null.
			if (OwnerControl.RealWorkGrid.ItemsSource == null && RealWorkProcesser == null) return;
			// Setting the source to null first forces the grid to rebuild its rows even when
			// RealWorkData is the same collection instance it was already bound to.
			OwnerControl.RealWorkGrid.ItemsSource = null;
			OwnerControl.RealWorkGrid.ItemsSource = RealWorkProcesser.RealWorkData;
		}

		private void ClearSelectedResults()
		{
			// ToList takes a snapshot of the selected entries before their results are removed
			// below.
			var realWorks = RealWorkProcesser.RealWorkData.Where(realWork => realWork.IsSelected).ToList();
			// RemoveResults clears results of the selected entries in place; RealWorkData keeps
			// every entry, selected or not.
			RemoveResults(realWorks);
			UpdateRealWorkViewModel();
		}

		#region 
		/// <summary>
		/// For each entry, each item data and each child of that item data, removes the child's
		/// result stored under the item data's ComponentType. Returns the same list it was given.
		/// </summary>
		private List<RealWorkData> RemoveResults(List<RealWorkData> selectedItems)
		{
			foreach (var selectedItem in selectedItems)
			{
				foreach (var itemData in selectedItem.ItemsData)
				{
					foreach (var chil in itemData.Children)
					{
						chil.ResultIndex.RemoveResult(itemData.ComponentType);
					}
				}
			}

			return selectedItems;
		}

		public StatisticsHelper StatisticsHelper
		{
			get { return statisticsHelper; }
		}

		#endregion
		#region Statistics
		#region Statistics
		/// <summary>
		/// 合图
		/// </summary>
		/// <param name="forgeTypeIds"></param>
		/// <returns></returns>
		private static Decimal SumQuantities(IEnumerable<RealWorkItemData> forgeTypeIds)
		{
			// Splits items by whether they carry method data. With no method items, the result is
			// the sum of Quantities. Otherwise it is the largest Quantities among the plain items
			// plus the sum of the method items' Result values. Example: plain quantities 2 and 5
			// with method results 3 and 4 give 5 + 7 = 12; the plain items alone give 2 + 5 = 7;
			// empty input gives 0.
			Decimal result = 0.0M;
			var realWorks = new List<RealWorkItemData>();
			var other = new List<RealWorkItemData>();
			foreach (var itemData in forgeTypeIds)
			{
				if (itemData.MethodData.Count > 0)
				{
					realWorks.Add(itemData);
				}
				else
				{
					other.Add(itemData);
				}
			}

			if (realWorks.Count == 0)
			{
				result = other.Sum(realWorkItemData => realWorkItemData.Quantities);

			}
			else
			{
				if (other.Count > 0)
				{

					// Plain items contribute only their maximum here, not their sum, once any
					// method item is present.
					result = other.Max(realWorkItemData => realWorkItemData.Quantities);
				}
				result += realWorks.Sum(realWorkItemData => realWorkItemData.Result);
			}

			return result;
		}

		public void Statistics()
		{
			try
			{
				// Only entries marked IsSelected in RealWorkList are used. When none are selected,
				// every entry of the processor's data is processed instead.
				var realWorks = RealWorkList.Where(a => a.IsSelected).ToList();
				if (realWorks.Count == 0)
				{
					realWorks = RealWorkProcesser.RealWorkData.ToList();
				}

				StatisticsParts(realWorks);
			}
			catch (Exception ex)
			{
				// Any failure is rethrown as an ApplicationException with the original as its
				// inner exception. Its message asks the user to check the project boundary
				// information.
				throw new ApplicationException("请检查项目边界是否准确，创建项目或创建图层时生成的项目边界信息。具体统计错误信息：", ex);
			}
		}

		public void StatisticsParts(List<ModelInstance> parts)
		{
			// Only standard parts with both an assigned type and an assigned component are
			// processed; each is paired with the statistics manager's method components.
			foreach (var part in parts.Where(part => part.ComponentType == ComponentType.StandardPart && part.AssignedType != null && part.AssignedComponent != null))
			{
				StatisticsParts(statisticsManager.MethodComponents, part);
			}
		}
		#endregion
		#endregion
		#region 查看上次统计结果

		public bool IsViewLastResult { get; set; }

		public void ViewLastResult()
		{
			// The IO processor's category picks which stored pricing set replaces the processor
			// data. For any other category the data stays unchanged, but the grid is still rebound
			// below.
			switch (StatisticsIoProcesser.Category)
			{
				case CostType.GCL:
					RealWorkProcesser.RealWorkData = StatisticsIoProcesser.GetFirstPricingDataSet(StatisticsHelper.ReturnGclPricings);
					break;
				case CostType.QD:
					RealWorkProcesser.RealWorkData = StatisticsIoProcesser.GetFirstPricingDataSet(StatisticsHelper.ReturnQdPricings);
					break;
			}

			UpdateRealWorkViewModel();
		}
		#endregion

		[ImportingConstructor]
		public RealWorkViewModel(IRevitModelManager revitModelManager)
		{
			MethodInstances = new ObservableCollection<MethodData>();
			// MethodInstances must be created first, because ListCollectionView needs an existing
			// list to wrap.
			RealWorkInstances = new ListCollectionView(MethodInstances);

			this.RealWorkList = new ObservableCollection<RealWorkData>();

			collapseGroupRowCommand = new DelegateCommand(CollapseAllGroups);
			expandGroupRowCommand = new DelegateCommand(ExpandAllGroups);

			this.revitModelManager = revitModelManager;

			this.GridContextMenu = new ContextMenu();

			this.MethodGridContextMenu = new ContextMenu();

			//增加分组功能
			InitLayerInfoGroup();
			// IsQd can only be set inside this class; it starts as false here.
			IsQd = false;
			InitGjbhGroup();
		}

		public Dictionary<object, int> FlexGridState { get; }

		public event Action<ComponentType, string> SelectedRealWorkDataChanged;

		public StatisticsMainWindow OwnerWindow
		{
			get { return ownerWindow; }
			private set { ownerWindow = value; }
		}

		public void SetOwnerWindow(StatisticsMainWindow window)
		{
			OwnerWindow = window;
		}

		public Window MethodsWindow
		{
			get { return methodsWindow; }
			set { methodsWindow = value; }
		}

		public void AddMethodsExecute()
		{
			// ShowDialog blocks until the selector window closes. The window is given this view
			// model so it can work with the method data. OwnerWindow must have been set through
			// SetOwnerWindow before this runs, because ResultLabel is read from it afterwards.
			var wi = new MethodDefSelecterWindow() { Owner = RevitUtility.RevitApplicationWindow };
			MethodsWindow = wi;
			wi.SetRealWorkViewModel(this);
			wi.ShowDialog();
			this.OwnerWindow.ResultLabel.Visibility = Visibility.Visible;
		}

		private List<MethodData> methodDataList;
		private List<MethodData> otherMethodDataList;
		private StatisticsMainWindow ownerWindow;
		private Window methodsWindow;

		public void StoreMethods()
		{
			// Gets the method store for the current user code from StoreManager and saves it
			// through Store.
			this.StoreManager.StoreMethod(ClientUtility.UserCode).Store();
		}
	}
}
