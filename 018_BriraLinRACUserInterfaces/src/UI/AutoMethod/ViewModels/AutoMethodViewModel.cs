/*
 * Backs the dialog that auto-applies method templates: it builds a checkable list of floors and a
 * two-level tree of component groups and classes, then hands the caller the chosen mode, instance
 * ids and class names. Construction only wires commands and empty lists; Initialize must run
 * before the dialog is shown to fill both lists from the active model and the group manager. After
 * the dialog closes, the caller reads GetOption, GetSelectedInstanceIds and
 * GetSelectedComponentNames. Check-state changes flow through the shared LayerList and
 * ComponentList.
 */
#region Using Directives
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.FilterViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Windows.Input;
#endregion

namespace BriraLin.RAC.UserInterfaces.UI.AutoMethod.ViewModels
{
	/// <summary>
	/// 自动套方弹窗视图模型
	/// </summary>
	[Export]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class AutoMethodViewModel : NotificationObject
	{
		#region Constructors

		/// <summary>
		/// 构造视图模型
		/// </summary>
		[ImportingConstructor]
		public AutoMethodViewModel(
			IRevitModelManager revitDocumentModelManager,
			IComponentGroupManager componentGroupManager,
			ICalDbDataManager calDbDataManager
		)
		{
			this.revitModelManager = revitDocumentModelManager;
			this.componentGroupManager = componentGroupManager;
			this.methodTemplateManager = calDbDataManager.MethodTemplateManager;
			// Defaults the mode to replacing only auto-applied methods; GetOption gives
			// CoverAllMethod precedence, so this default holds only while CoverAllMethod stays
			// false.
			CoverAutoMethod = true;
			// Empty lists let bindings and the selection getters work before Initialize runs.
			LayerList = new List<FloorGroupViewModel>();
			ComponentList = new List<ComponentGroupViewModel>();
			LayerSelectAllCommand = new DelegateCommand(() => CheckLayers(l => true));
			LayerClearAllCommand = new DelegateCommand(() => CheckLayers(l => false));
			// The predicate reads each layer's current state before it is overwritten, so a
			// checked layer becomes unchecked and the reverse.
			LayerReverseSelectCommand = new DelegateCommand(() => CheckLayers(l => !l.IsCheck));
			ComponentSelectAllCommand = new DelegateCommand(() => CheckComponents(c => true));
			ComponentClearAllCommand = new DelegateCommand(() => CheckComponents(c => false));
			// Anything not exactly true becomes checked, so a node with no definite check is
			// treated like an unchecked one.
			ComponentReverseSelectCommand = new DelegateCommand(() => CheckComponents(c => c.IsChecked != true));
			IntroduceCommand = new DelegateCommand(() => MessageWindow.ShowMessage(Introduction));
			// Setting DialogResult raises a change notification, which lets a bound view react to
			// confirm or cancel.
			ConfirmCommand = new DelegateCommand(() => DialogResult = true);
			CancelCommand = new DelegateCommand(() => DialogResult = false);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Initialize.
		/// </summary>
		public void Initialize(UIApplication uiApplication)
		{
			this.uiApplication = uiApplication;
			// With no active model, the layer list stays empty, and every later selection comes
			// back empty.
			var model = revitModelManager.ActiveRevitModel;
			LayerList = model == null ? new List<FloorGroupViewModel>()
				: model.ProjLayerMgr.Layers.Select(l => new FloorGroupViewModel { Name = l.Name, Layer = l, Id = l.Id, IsCheck = true }).ToList();
			ComponentList = CreateComponentTree();
			// The private setters raise no notification, so both lists are announced here after
			// they are replaced.
			RaisePropertyChanged("LayerList", "ComponentList");
		}

		/// <summary>
		/// 说明
		/// </summary>
		public const string Introduction = "按构件类型的做法模板给所选楼层、所选构件类型的构件套做法：构件取其类型模板中第一个满足判断条件的做法（判断图标的模板优先）。"
			+ "\n覆盖所有做法：已有的手动和自动做法都被替换；覆盖自动套用的做法：只替换自动套用的做法；都不选：已有做法的构件不套。";

		/// <summary>
		/// The option the dialog's checks give.
		/// </summary>
		public AutoMethodOption GetOption()
		{
			// Checks are resolved in order: CoverAllMethod true gives CoverAllMethod whatever
			// CoverAutoMethod is, both false gives CoverNothing, and only CoverAllMethod false
			// with CoverAutoMethod true gives CoverAutoMethod.
			return new AutoMethodOption
			{
				Mode = CoverAllMethod ? AutoMethodMode.CoverAllMethod : CoverAutoMethod ? AutoMethodMode.CoverAutoMethod : AutoMethodMode.CoverNothing,
				DoStatistics = StatisticsAfterAutoMethod
			};
		}

		/// <summary>
		/// The components of the checked layers.
		/// </summary>
		public IList<Guid> GetSelectedInstanceIds()
		{
			// A set of checked layer ids makes each instance's layer test a hash lookup.
			var layers = new HashSet<Guid>(LayerList.Where(l => l.IsCheck).Select(l => l.Id));
			var model = revitModelManager.ActiveRevitModel;
			// Instances are filtered only by the layer of their definition, never by component
			// class; instances with no definition are dropped.
			return model == null ? new List<Guid>() : model.ModelComponentManager.GetAllComponentInstances()
				.Where(i => i.ComponentDef != null && layers.Contains(i.ComponentDef.LayerId)).Select(i => i.Guid).ToList();
		}

		/// <summary>
		/// The names of the checked component classes.
		/// </summary>
		public IList<string> GetSelectedComponentNames()
		{
			// Only the class nodes under each group are read, so a group node's own check never
			// adds a name.
			return ComponentList.SelectMany(g => g.Children).Where(c => c.IsChecked == true).Select(c => c.Name).ToList();
		}

		/// <summary>
		/// The component groups with their classes, all checked.
		/// </summary>
		private IList<ComponentGroupViewModel> CreateComponentTree()
		{
			var tree = new List<ComponentGroupViewModel>();
			foreach (var pair in componentGroupManager.ComponentClasses)
			{
				ComponentGroup group;
				// A missing group leaves group null, and the node's name then falls back to the
				// key's string form.
				componentGroupManager.Groups.TryGetValue(pair.Key, out group);
				var groupNode = new ComponentGroupViewModel { Name = group == null ? pair.Key.ToString() : group.GroupName, Data = group };
				foreach (var componentClass in pair.Value)
				{
					var classNode = new ComponentGroupViewModel { Name = componentClass.Name, Data = componentClass };
					groupNode.Children.Add(classNode);
				}
				// Groups without any class are left out; only the group node's check is set here.
				if (groupNode.Children.Count > 0)
				{
					groupNode.IsChecked = true;
					tree.Add(groupNode);
				}
			}
			return tree;
		}

		private void CheckLayers(Func<FloorGroupViewModel, bool> isChecked)
		{
			foreach (var layer in LayerList)
			{
				// The predicate receives the layer itself, so a rule can depend on its current
				// state.
				layer.IsCheck = isChecked(layer);
			}
		}

		private void CheckComponents(Func<CheckableTreeNode, bool> isChecked)
		{
			// Only class nodes are changed; group nodes keep whatever state they already had.
			foreach (var node in ComponentList.SelectMany(g => g.Children))
			{
				node.IsChecked = isChecked(node);
			}
		}

		#endregion

		#region Properties

		private Autodesk.Revit.UI.UIApplication uiApplication;
		private readonly IRevitModelManager revitModelManager;
		private readonly IComponentGroupManager componentGroupManager;
		private readonly IMethodTemplateManager methodTemplateManager;

		private readonly int templateId;
		private bool recognizeCombination;
		private bool isAllLayersChecked;
		private bool isAllComponentsChecked;
		private bool? confirmed;

		private IList<FloorGroupViewModel> layerGroups;
		private IList<ComponentGroupViewModel> componentGroups;

		private ICommand refreshComponentsCommand;
		private ICommand recognizeCombinationCommand;
		private ICommand checkAllLayersCommand;
		private ICommand checkAllComponentsCommand;
		private ICommand checkedChangedCommand;

		private ICommand layerChangedCommand;
		private ICommand componentChangedCommand;
		private ICommand componentSelectionCommand;

		private ICommand closeCommand;

		/// <summary>
		/// 将组件模板套用到覆盖掩码
		/// </summary>
		public bool CoverAllMethod
		{
			// Chosen ahead of CoverAutoMethod when both are set.
			get;
			set;
		}

		/// <summary>
		/// 覆盖已有模板
		/// </summary>
		public bool CoverAutoMethod
		{
			get;
			set;
		}

		/// <summary>
		/// 套取模板后对图元进行统计计算
		/// </summary>
		public bool StatisticsAfterAutoMethod
		{
			// Passed through to the option as DoStatistics.
			get;
			set;
		}

		/// <summary>
		/// 对话框结果
		/// </summary>
		public bool? DialogResult
		{
			get { return confirmed; }
			set { confirmed = value; RaisePropertyChanged("DialogResult"); }
		}

		/// <summary>
		/// 图层列表（可选中）
		/// </summary>
		public IList<FloorGroupViewModel> LayerList
		{
			get;
			// Replaced wholesale by Initialize, which raises the change itself.
			private set;
		}

		/// <summary>
		/// 构件列表（可选中）
		/// </summary>
		public IList<ComponentGroupViewModel> ComponentList
		{
			get;
			private set;
		}

		/// <summary>
		/// 全选
		/// </summary>
		public ICommand LayerSelectAllCommand
		{
			get;
			private set;
		}

		/// <summary>
		/// 清空
		/// </summary>
		public ICommand LayerClearAllCommand
		{
			get;
			private set;
		}

		/// <summary>
		/// 反选
		/// </summary>
		public ICommand LayerReverseSelectCommand
		{
			get;
			private set;
		}

		/// <summary>
		/// 全选
		/// </summary>
		public ICommand ComponentSelectAllCommand
		{
			get;
			private set;
		}

		/// <summary>
		/// 清空
		/// </summary>
		public ICommand ComponentClearAllCommand
		{
			get;
			private set;
		}

		/// <summary>
		/// 反选
		/// </summary>
		public ICommand ComponentReverseSelectCommand
		{
			get;
			private set;
		}

		/// <summary>
		/// 说明
		/// </summary>
		public ICommand IntroduceCommand
		{
			get;
			private set;
		}

		/// <summary>
		/// 确定
		/// </summary>
		public ICommand ConfirmCommand
		{
			get;
			private set;
		}

		/// <summary>
		/// 取消
		/// </summary>
		public ICommand CancelCommand
		{
			get;
			private set;
		}

		#endregion
	}
}
