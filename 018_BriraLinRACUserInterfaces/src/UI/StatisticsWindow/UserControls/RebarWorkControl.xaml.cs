/*
 * Code-behind for the rebar quantity view; its constructor only loads the XAML content through
 * InitializeComponent.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.Core.DB.Component.Instances;


namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.UserControls
{
	/// <summary>
	/// 钢筋工程量
	/// </summary>
	public partial class RebarWorkControl : UserControl
	{
		public RebarWorkControl()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// 工作实例flag
		/// </summary>
		private bool _isLoaded;
	}
}
