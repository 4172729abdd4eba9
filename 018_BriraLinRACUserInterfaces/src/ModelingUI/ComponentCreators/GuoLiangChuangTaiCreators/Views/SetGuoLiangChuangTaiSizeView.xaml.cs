/*
 * Window code-behind whose only logic is building its XAML content. MEF creates a new instance per
 * request and sets SizeViewModel after the constructor runs, so that property is still null inside
 * the constructor.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.Views
{
	using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.ViewModels;

	/// <summary>
	/// Interaction logic for SetGuoLiangChuangTaiSizeView.xaml
	/// </summary>
	[Export]
	[PartCreationPolicy( CreationPolicy.NonShared )]
	public partial class SetGuoLiangChuangTaiSizeView : BimWindowBase
	{
		[Import]
		public SetGuoLiangChuangTaiSizeViewModel SizeViewModel
		{
			get;
			set;
		}
		public SetGuoLiangChuangTaiSizeView()
		{
			InitializeComponent();
		}
	}
}
