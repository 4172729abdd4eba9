#region Using Directives
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.Generic;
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
			// Only the template manager is kept, so later code has no path back to the whole data
			// manager and goes through this one reference.
			this.methodTemplateManager = calDbDataManager.MethodTemplateManager;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Initialize.
		/// </summary>
		public void Initialize(UIApplication uiApplication)
		{
			// The application is not part of the constructor, so it stays null until the caller
			// invokes this after composition. Anything that needs the Revit session must run after
			// that call.
			this.uiApplication = uiApplication;
		}

		#endregion

		#region Properties

		/// <summary>
		/// This is the only field that is not readonly, because it is supplied after construction
		/// rather than imported.
		/// </summary>
		private Autodesk.Revit.UI.UIApplication uiApplication;
		private readonly IRevitModelManager revitModelManager;
		private readonly IComponentGroupManager componentGroupManager;
		private readonly IMethodTemplateManager methodTemplateManager;

		private readonly int templateId;
		private bool recognizeCombination;
		private bool isAllLayersChecked;
		private bool isAllComponentsChecked;
		/// <summary>
		/// The nullable type gives three states: true and false for a decision, null while the
		/// dialog is still open.
		/// </summary>
		private bool? confirmed;

		private IList<LayerGroupViewModel> layerGroups;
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
			get;
			set;
		}

		/// <summary>
		/// 对话框结果
		/// </summary>
		public bool? DialogResult
		{
			get;
			set;
		}

		/// <summary>
		/// 图层列表（可选中）
		/// </summary>
		public IList<LayerGroupViewModel> LayerList
		{
			get;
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
