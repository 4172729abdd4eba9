/*
 * Code-behind for a window bound to a ProjectVariableViewModel. MEF creates a new instance for
 * each import, and the imported view model becomes its DataContext.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon
{
	/// <summary>
	/// ProjectVariableWindow.xaml 的交互逻辑
	/// </summary>
	[Export]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public partial class ProjectVariableWindow : BimWindowBase
	{
		public ProjectVariableWindow()
		{
			InitializeComponent();
		}

		[Import]
		public ProjectVariableViewModel ViewModel
		{
			get { return (ProjectVariableViewModel)DataContext; }
			set
			{
				DataContext = value;
			}
		}
	}
}
