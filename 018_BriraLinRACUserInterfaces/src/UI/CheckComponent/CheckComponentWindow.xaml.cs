/*
 * Code-behind for a window that MEF exports as a non-shared part, so each import gets a fresh
 * instance; the constructor receives the Revit model manager, and the view model is injected by
 * property import. Closing is refused while a check runs. Otherwise the visible deduction-rule
 * expander's position and value go into the current check type and the expressions are saved. Only
 * a successful save closes the window and disposes the property window.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.CheckComponent.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.PropertyChecked.ViewModels;
using Autodesk.Revit.DB;
using BriraLin.RAC.Modeling.Core;
using Microsoft.Practices.Prism;
using System.Windows.Media.Animation; 

namespace BriraLin.RAC.UserInterfaces.UI.CheckComponent
{
	/// <summary>
	/// CheckComponentWindow.xaml 的交互逻辑
	/// </summary>
	[Export]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public partial class CheckComponentWindow : BimWindowBase
	{
		readonly IRevitModelManager _iRevitModelManager;

		double logGridStar;
		#region ViewModel
		/// <summary>
		/// MEF fills this after construction, so it is still null inside the constructor.
		/// </summary>
		[Import]
		public CheckComponentViewModel CheckComponentViewModel
		{
			get;
			set;
		} 
		#endregion
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="iRevitModelManager"></param>
		[ImportingConstructor]
		public CheckComponentWindow(IRevitModelManager iRevitModelManager)
		{


			InitializeComponent();

			this._iRevitModelManager = iRevitModelManager;

		}
		/// <summary>
		/// 滚存到要修改内容的项
		/// </summary>
		public void ScrollToSelectedExpression()
		{
			var SelectedExpression = CheckComponentViewModel.SelectedExpression;
			if ( SelectedExpression == null )
			{
				return;
			}
			// The index is looked up and read back so that the instance held by the collection is
			// the one passed to ScrollIntoView.
			var SelectIndex = CheckComponentViewModel.ObservableCollectionExpression.IndexOf( SelectedExpression );

			lvCalculateExpression.ScrollIntoView( CheckComponentViewModel.ObservableCollectionExpression[ SelectIndex ] );
		}

		#region WindowClosing

		protected override void OnClosing( CancelEventArgs e )
		{
			//如果属性检查窗口没有被程序关闭，执行
			if ( CurrentCheckType != null )
			{

				// A false BeEditable means a check is still running; cancelling the event keeps
				// the window open.
				if ( CheckComponentViewModel.BeEditable == false )
				{
					MessageBox.Show( "检查正在进行中，检查完成再关闭窗口！", "提示信息" );
					e.Cancel = true;
					return;
				}
				//设置扣减规则选项
				var expanders = this.PropertyWindowGrid.Children.OfType<Expander>();
				// First throws when no expander is visible, so this path needs one shown expander;
				// its position among the grid children becomes the stored rule index.
				var expander = expanders.Where( expd => expd.Visibility == System.Windows.Visibility.Visible ).First();
				var expanderIndex = this.PropertyWindowGrid.Children.IndexOf( expander );

				CurrentCheckType.SelectedDeductMethodCalculateIndex = expanderIndex;
				// Every deduction receives the same value, read from the visible expander's
				// content; the cast throws unless that content is a CheckRuleModelbase.
				CurrentCheckType.DeductMethodionList.ToList().ForEach( deduction =>
				{
					deduction.DeductMethodionValue = ( ( CheckRuleModelbase ) expander.Content ).CheckRuleValue;

				} );


				//给CheckComponentViewModel中的Expression集合赋初值
				GainListForSaving();
				// A failed save cancels the close and leaves the property window in place.
				if ( SaveExpressions() == true )
				{
					//关闭属性检查窗口
					if ( PropertyCheckWindow != null )
					{
						PropertyCheckWindow.DisPosePropertyWindow();
						PropertyCheckWindow = null;
					}
				}
				else
				{
					e.Cancel = true;
				}
			}
		} 
		#endregion

		#region 实体预览

		/// <summary>
		/// 实体预览
		/// </summary>
		private void PreviewCompent()
		{

			// The border is built only once; later calls reuse it and do not rebuild its text for
			// a new box.
			if ( this.ctPreviewText == null )
			{
				this.ctPreviewText = new Border { Width = 200, Height = 20, Background = new SolidColorBrush( Colors.Transparent ), BorderThickness = new Thickness( 1.0 ), BorderBrush = new SolidColorBrush( Colors.Transparent ) };
				var txtVolume = new TextBlock { Width = 200, Height = 20 };
				txtVolume.Foreground = new SolidColorBrush( Colors.White );

				// Each maximum coordinate is printed with two decimals, so a Max.X of 3.14159
				// shows as 3.14.
				var txt = "构件查看范围： 长=" + intersectonXyz.Max.X.ToString( "f2" ) + ",宽=" + intersectonXyz.Max.Y.ToString( "f2" ) + ",高=" + intersectonXyz.Max.Z.ToString( "f2" );
				txtVolume.Text = txt;
				this.ctPreviewText.Child = txtVolume;
			}
		}

		/// <summary>
		/// 最大最小点
		/// </summary>
		private BoundingBoxXYZ intersectonXyz;

		/// <summary>
		/// 刷新预览控件
		/// </summary>
		public void RefreshPreviewControl( BoundingBoxXYZ intersecton )
		{
			// The box must be stored before PreviewCompent runs, because that method reads it to
			// build the text.
			intersectonXyz = intersecton;

			PreviewCompent();
			this.ctPreview.Content = ctPreviewText;
		} 
		#endregion



		/// <summary>
		///  扣减规则展开和折叠
		/// </summary>
		void expander_Loaded( object sender, RoutedEventArgs e )
		{
			this.Loaded += new RoutedEventHandler( BimWindowBase_Loaded );

		}

		void ScrollViewer_HorizontalOffsetChanged( object sender, EventArgs e )
		{
			string offset = ( ( ScrollViewer ) sender ).HorizontalOffset.ToString();
			Console.WriteLine( offset );
		}

		void BimWindowBase_Loaded( object sender, RoutedEventArgs e )
		{
		}
		/// <summary>
		/// 光标移到表达式编辑文本框中
		/// </summary>
		void expander_MouseEnter( object sender, RoutedEventArgs e )
		{
			// The storyboard is looked up by key in the window resources; the cast throws if the
			// key is missing or holds another type.
			Storyboard storyboard0Out = ( Storyboard ) this.Resources[ "expanderStoryboardOut" ];
			storyboard0Out.Begin();
		}

		///// <summary>
		/////  光标移出表达式编辑文本框
		///// </summary>
		void expander_MouseLeave( object sender, RoutedEventArgs e )
		{
		}


		private System.Windows.Controls.RowDefinition gridNewRowDefinition()
		{
			System.Windows.Controls.RowDefinition gridRow = new System.Windows.Controls.RowDefinition();
			// A star height of 1 shares free space equally with other 1* rows, while MinHeight
			// keeps the row at least 24 device-independent pixels tall.
			gridRow.Height = new GridLength( 1, GridUnitType.Star );
			gridRow.MinHeight = 24;
			return gridRow;
		}


	}

}
