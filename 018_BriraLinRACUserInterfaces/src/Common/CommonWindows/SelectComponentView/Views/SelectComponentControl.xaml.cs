/*
 * Code-behind for a user control whose constructor loads its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.Common.CommonWindows.SelectComponentView.Views {
	/// <summary>
	/// SelectComponentControl.xaml 的交互逻辑
	/// </summary>
	public partial class SelectComponentControl : UserControl {
		public SelectComponentControl() {
			this.InitializeComponent();
		}
	}
}
