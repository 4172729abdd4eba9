/*
 * Drives a view of model-check errors inside Revit. Initialize copies the checker's items into an
 * untouched list and into a working list wrapped in a collection view, and subscribes to each
 * item's property changes. Commands toggle or bulk-set an item's selection, ignore and repair
 * flags. The change handler turns ignore and repair changes into calls on an error handler from
 * the imported factory. ConfirmCommand saves the ignored items, merged with records already stored
 * for the document, through a project service agent. The class is exported as a shared MEF part,
 * so importers get one instance per container.
 */
namespace BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage.ViewModels
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Composition;
	using System.Linq;
	using System.Collections.Generic;
	using System.Windows.Data;
	using System.Windows.Forms;
	using BriraLin.Framework.ServiceModel;
	using BriraLin.RAC.Core;
	using BriraLin.RAC.Core.Core.RevitModel;
	using BriraLin.RAC.Modeling.Core.ErrorHandling.Core;
	using BriraLin.RAC.UserInterfaces.Coordination.Initializer;
	using Microsoft.Practices.Prism.Commands;
	using Microsoft.Practices.Prism.ViewModel;
	using BriraLin.RAC.Services;
	using BriraLin.RvtWrapper.Core.DB;
	using Microsoft.CSharp.RuntimeBinder;
	using Binder = Microsoft.CSharp.RuntimeBinder.Binder;
	using System.Runtime.CompilerServices;
	using Autodesk.Revit.UI;
	using Document = Autodesk.Revit.DB.Document;
	using System.IO;

	[PartCreationPolicy(CreationPolicy.Shared), Export]
	public partial class ErrorMessageViewModel : NotificationObject
	{
		/// <summary>
		/// 错误处理后的ViewModel列表。
		/// </summary>
		private List<ErrorMessageItemViewModel> _Result;

		/// <summary>
		/// 从模型检查器获得的原始检查结果。只读变量。
		/// </summary>
		private readonly List<ErrorMessageItemViewModel> _CheckResult;

		/// <summary>
		/// Supplied by MEF composition, so it is null until the part is composed; the
		/// property-change handler uses it to get a null error handler for each ignore or unignore
		/// call.
		/// </summary>
		[Import]
		public IErrorHandlerFactory ErrorHandlerFactory { get; set; }

		[Import]
		public IRevitModelManager RevitModelManager { get; set; }

		public bool IsNeedRepair;

		public IErrorHandler Product;

		/// <summary>
		/// 当前的Revit UI应用。
		/// </summary>
		public UIApplication Uiapp { get; set; }

		/// <summary>
		/// 视图绑定的ViewModel的目标对象。
		/// </summary>
		public ErrorMessageItemViewModel ErrorMessageItemViewModel { get; set; }

		/// <summary>
		/// The node recorded by the last IsSelected change that took the first branch of
		/// ItemViewModelOnPropertyChanged; it is cleared when a node is reported selected while one
		/// is already recorded.
		/// </summary>
		private ErrorMessageItemViewModel _selectedTreeNode;

		/// <summary>
		/// Set only through Initialize(ErrorMessageView) and checked for null before use, so the
		/// view model works without a view.
		/// </summary>
		private ErrorMessageView _ErrorMessageView;

		public ExternalEvent RepairExternalEvent { get; set; }

		public DelegateCommand<ErrorMessageItemViewModel> IgnoreCommand { get; set; }

		public DelegateCommand<ErrorMessageItemViewModel> RepairErrorCommand { get; set; }

		public DelegateCommand<ErrorMessageItemViewModel> LocationElementCommand { get; set; }

		public DelegateCommand CheckBoxClickCommand { get; set; }

		public DelegateCommand IgnoreRuleCommand { get; set; }

		public DelegateCommand ListStyleCommand { get; set; }

		public DelegateCommand ConfirmCommand { get; set; }

		public ErrorMessageViewModel()
		{
			_CheckResult = new List<ErrorMessageItemViewModel>();

			_Result = new List<ErrorMessageItemViewModel>();

			// The handler runs later in Revit's API context when the event is raised; Repair
			// raises this event and then disposes it.
			RepairExternalEvent = ExternalEvent.Create(new AutoRepairErrorExternalEventHandler());

			CheckBoxClickCommand = new DelegateCommand(CheckBoxClick);

			LocationElementCommand = new DelegateCommand<ErrorMessageItemViewModel>(LocationElementHandler);

			// These commands only flip a flag on the clicked item; any further effect comes
			// through the item's PropertyChanged subscription set up in Initialize.
			IgnoreCommand = new DelegateCommand<ErrorMessageItemViewModel>(IgnoreErrorHandler);
			RepairErrorCommand = new DelegateCommand<ErrorMessageItemViewModel>(RepairErrorHandler);

			IgnoreRuleCommand = new DelegateCommand(IgnoreRule);
			ListStyleCommand = new DelegateCommand(ShowResult);
			ConfirmCommand = new DelegateCommand(ConfirmResult);
		}
		/// <summary>
		/// 树形控件绑定的属性。
		/// </summary>
		public ICollectionView View { get; set; }


		/// <summary>
		/// 是否只显示未忽略的项。
		/// </summary>
		public bool OnlyNoIgnore { get; set; }

		/// <summary>
		/// 类别警告提示。
		/// </summary>
		public string WarningTip { get; set; }

		/// <summary>
		/// 是否折叠树。
		/// </summary>
		public bool IsCollasped { get; set; }

		public void Initialize(IList<ErrorMessageItemViewModel> result)
		{
			// _CheckResult keeps every item from the checker, while _Result is a separate copy
			// that the change handler may shrink, so later removals do not reach IgnoreRule's
			// list.
			this._CheckResult.Clear();
			this._CheckResult.AddRange(result);
			this._Result = result.ToList();
			if (_Result.Any())
			{
				// Subscribing is what routes each item's flag changes into
				// ItemViewModelOnPropertyChanged.
				_Result.ForEach(r => r.PropertyChanged += ItemViewModelOnPropertyChanged);
			}
			View = new ListCollectionView(_Result);
		}

		/// <summary>
		/// 处理处理结果ViewModel的属性修改的事件。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ItemViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "IsSelected")
			{
				// Records the sender when nothing is recorded yet or the sender has just been
				// deselected, then points the view at it and shows its ObjectId; a node selected
				// while another is recorded instead clears the recorded node.
				if (_selectedTreeNode == null || !((ErrorMessageItemViewModel)sender).IsSelected)
				{
					_selectedTreeNode = (ErrorMessageItemViewModel)sender;
					if (_ErrorMessageView != null)
						_ErrorMessageView.SelectedItem(_selectedTreeNode);

					MessageBox.Show("单击：" + _selectedTreeNode.ObjectId);
				}
				else
				{
					// Clears the recorded node so the next selection takes the first branch again.
					_selectedTreeNode.IsSelected = false;
					_selectedTreeNode = null;
				}
				return;
			}
			if (e.PropertyName == "IsIgnored" || e.PropertyName == "IsRepaired")
			{
				var result = (ErrorMessageItemViewModel)sender;
				if (!OnlyNoIgnore)
				{
					// For booleans, A == !B holds exactly when A and B differ, so the handler is
					// called only when IsIgnore disagrees with IsIgn; for example, IsIgnore true
					// and IsIgn false calls IgnoreError.
					if (result.IsIgnore == !result.IsIgn)
					{
						if (result.IsIgnore)
						{
							ErrorHandlerFactory.CreateNullErrorHandler().IgnoreError(result.PropertyInfo, ErrorMessageItemViewModel);
						}
						else
						{
							ErrorHandlerFactory.CreateNullErrorHandler().UnIgnoreError(result.PropertyInfo, ErrorMessageItemViewModel);
						}
					}
					// Repair changes are checked the same way against IsIgn and also map to
					// IgnoreError or UnIgnoreError.
					if (result.IsRepaired == !result.IsIgn)
					{
						if (result.IsRepaired)
							ErrorHandlerFactory.CreateNullErrorHandler().IgnoreError(result.PropertyInfo, ErrorMessageItemViewModel);
						else
							ErrorHandlerFactory.CreateNullErrorHandler().UnIgnoreError(result.PropertyInfo, ErrorMessageItemViewModel);
					}
				}
				else if (result.IsIgnore && result.IsIgn)
				{
					// With OnlyNoIgnore set, no handler is called; an item with both IsIgnore and
					// IsIgn set is dropped from the working list, while _CheckResult still holds
					// it.
					_Result.Remove(result);
				}
			}
		}


		/// <summary>
		/// 处理进行忽略的Command的执行完成方法。
		/// </summary>
		/// <param name="item"></param>
		private void IgnoreErrorHandler(ErrorMessageItemViewModel item)
		{
			item.IsIgnore = !item.IsIgnore;
		}

		/// <summary>
		/// 处理进行修复的Command的执行完成方法。
		/// </summary>
		/// <param name="item"></param>
		private void RepairErrorHandler(ErrorMessageItemViewModel item)
		{
			item.IsRepaired = !item.IsRepaired;
		}

		/// <summary>
		/// 处理进行定位错误图元的Command的执行完成方法。
		/// </summary>
		/// <param name="item"></param>
		private void LocationElementHandler(ErrorMessageItemViewModel item)
		{
		}

		/// <summary>
		/// 全选
		/// </summary>
		private void CheckBoxClick()
		{
			// Selects and ignores every item in the working list; items removed from it earlier
			// are left unchanged.
			foreach (var error in _Result)
			{
				error.IsSelected = true;
				error.IsIgnore = true;
			}
		}

		private void ShowResult()
		{
			foreach (ErrorMessageItemViewModel viewModel in _Result)
			{
				viewModel.IsSelected = false;
			}
		}

		/// <summary>
		/// 初始化应用
		/// </summary>
		/// <param name="uiapp">Revit UI Application</param>
		public void InitializeUIApp(UIApplication uiapp)
		{
			Uiapp = uiapp;
		}

		public void Initialize(ErrorMessageView errorMessageView)
		{
			_ErrorMessageView = errorMessageView;
		}

		// 进行自动修复
		public void Repair(UIApplication uiapp)
		{
			this.Uiapp = uiapp;
			// Raise only queues the request for Revit; the event is disposed right after, so this
			// instance raises it once.
			RepairExternalEvent.Raise();
			RepairExternalEvent.Dispose();

		}

		/// <summary>
		/// 忽略选择的修改项
		/// </summary>
		private void IgnoreRule()
		{
			// Walks the checker's full list, so a selected item dropped from the working list is
			// still ignored.
			foreach (ErrorMessageItemViewModel errorMessageItem in _CheckResult)
			{
				if (errorMessageItem.IsSelected)
				{
					errorMessageItem.IsIgnore = true;
			
					errorMessageItem.IsSelected = false;
				}
			}
		}

		/// <summary>
		/// 确定按钮；确定当前的检查结果
		/// </summary>
		private void ConfirmResult()
		{
			SaveModelCheckResults();
		}

		public void SaveModelCheckResults()
		{
			// Stored results for the active document are loaded first so they can be merged back
			// before saving.
			RvtProject rp = RevitRepositoryAgentFactory.Instance.CreateServiceAgent<RvtProject>(ServiceAddressConst.RvtProjectServiceAddress);
			List<ModelCheckResults> preferences = rp.GetModelCheckResultsByRevitModel(Uiapp.ActiveUIDocument.Document);
			List<ModelCheckResults> mcrlist = new List<ModelCheckResults>();
			Document doc = Uiapp.ActiveUIDocument.Document;

			// Only ignored items produce records; view templates are skipped, and an element that
			// is not a View passes because the cast yields null and the test falls back to false.
			foreach (ErrorMessageItemViewModel emivm in _Result)
			{
				if (emivm.IsIgnore)
				{
					// ElementId must be a decimal integer string such as "12345"; int.Parse throws
					// otherwise and nothing is saved.
					int objId = int.Parse(emivm.ElementId);
					Autodesk.Revit.DB.Element objElement = doc.GetElement(new Autodesk.Revit.DB.ElementId(objId));
					if (!((objElement as Autodesk.Revit.DB.View)?.IsTemplate ?? false))
					{
						ModelCheckResults mcr = new ModelCheckResults();
						// The model instance id comes from the first line of a text file named
						// after the document path plus ".rvt_model_str.txt"; a missing or empty
						// file throws.
						mcr.RevitModelInstanceUniqueId =  File.ReadAllLines(doc.PathName + ".rvt_model_str.txt")[0]; 
						// Rule ids join the category and property unique ids with a hyphen, so "A"
						// and "B" give "A-B".
						mcr.ModelCheckRuleUniqueId = emivm.PreferencedCategory.UniqueId + "-" + emivm.PreferencedProperty.UniqueId;
						mcr.ModelCheckRuleValueType = emivm.PreferencedProperty.Enumeratable ? ModelCheckRuleValueType.Enum : ModelCheckRuleValueType.Collection; ;
						// Collection rules take the element's current parameter value text, while
						// enum rules keep the item's original value text.
						if (mcr.ModelCheckRuleValueType == ModelCheckRuleValueType.Collection)
						{
							string value = objElement.get_Parameter(emivm.PreferencedProperty.Name).AsValueString();
							mcr.ModelCheckRuleValue = value;
						}
						else
						{
							mcr.ModelCheckRuleValue = emivm.OriginalValueText;
						}
						mcr.NeedChecked = emivm.IsSupported;
						mcr.ModelCheckCheckedTime = DateTime.Now;
						mcr.ModelObjectUniqueId = doc.GetElement(new Autodesk.Revit.DB.ElementId(objId)).UniqueId;
						// Always true here, since only ignored items reach this point.
						mcr.ReadOnly = emivm.IsIgnore;
						mcr.IsUpers = false;

						mcrlist.Add(mcr);
					}
				}
			}
			foreach (ModelCheckResults mcr in preferences)
			{
				// A stored record is kept only when no new record has the same Name, so a new
				// record wins on a name clash.
				var r = mcrlist.Where(i => i.Name == mcr.Name).ToList();
				if (r.Count == 0)
				{
					mcrlist.Add(mcr);
				}
			}
			// The merged list holds the new records followed by the surviving stored ones.
			rp.SaveModelCheckResults(mcrlist);
		}
	}
}
