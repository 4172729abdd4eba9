/*
 * Reacts to a finished edit in the rule grid. The edited cell picks a rule and a phase from the
 * imported view model, and a clone of that pair's style is edited. The clone is applied, and the
 * view model refreshed, only when it differs from the current value.
 */
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.UserInterfaces.Common;
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.Views
{
	using BriraLin.RAC.Core.Core.RevitModel;
	using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.ViewModels;

	using C1.WPF.FlexGrid;

	/// <summary>
	/// Interaction logic for GuoLiangChuangTaiLayoutView.xaml
	/// </summary>
	[Export]
	[PartCreationPolicy( CreationPolicy.NonShared )]
	public partial class GuoLiangChuangTaiLayoutView : BimWindowBase
	{
		[Import]
		public GuoLiangChuangTaiLayoutViewModel LayoutViewModel
		{
			get;
			set;
		}
		public GuoLiangChuangTaiLayoutView()
		{
			InitializeComponent();
		}

		private void HandleCellEditEnded( object sender, C1.WPF.FlexGrid.CellRangeEventArgs e )
		{
			// Row 0 and column 0 are headers, and valid columns end two short of the column count.
			// For example, 5 columns leave columns 1 to 3 for phases.
			if( e.Range.Row <= 0 || e.Range.Row > LayoutViewModel.AreaLineRules.Count ||
			    e.Range.Column <= 0 || e.Range.Column > RuleFg.Columns.Count - 2 )
			{
				return;
			}

			//获取单元格内数据
			object content = RuleFg[e.Range.Row, e.Range.Column];

			var areaLineRule = LayoutViewModel.AreaLineRules[e.Range.Row - 1];
			var phaseCreated = LayoutViewModel.CurrentPhases[e.Range.Column - 1];

			//创建编辑后面积线样式,用于修改
			var renderingEditedAreaLineStyle = areaLineRule.RenderingDictionary[phaseCreated].Clone();

			//判断编辑内容进行修改
			if( !ModifyStyle( content, e.Range.Column - 1, renderingEditedAreaLineStyle ) )
			{
				return;
			}

			//应用修改
			if( LayoutViewModel.Survey( areaLineRule, phaseCreated ).First().IsEqual( renderingEditedAreaLineStyle ) )
			{
				// An edit that equals Survey's first result skips ApplyEdit and both refreshes.
				return;
			}
			LayoutViewModel.ApplyEdit( areaLineRule, phaseCreated, renderingEditedAreaLineStyle );

			//刷新
			LayoutViewModel.RefreshRuleDic( areaLineRule );
			LayoutViewModel.RefreshGuoLiangWindowCreateds();
		}
	}
}
