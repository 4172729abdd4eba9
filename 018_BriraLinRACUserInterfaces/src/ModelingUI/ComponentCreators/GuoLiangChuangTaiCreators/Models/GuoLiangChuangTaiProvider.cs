/*
 * Declares a struct for one layout's settings: a parent instance, a layout curve, the strings
 * Material and BianHao, and the doubles JieKuan, JieGao and OutLenght. Also declares an empty
 * provider class that MEF exports as one shared IGuoLiangChuangTaiProvider, with its behaviour
 * coming from BaseCommonProvider.
 */
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.Models
{
	public partial struct GuoLiangChuangTaiLayoutInfo
	{
		/// <summary>
		/// Being a struct, the value is copied on assignment or when passed as an argument, so
		/// edits to a copy never reach the original.
		/// </summary>
		public BriraLin.RAC.Core.DB.Component.Instances.ModelInstance Parent
		{
			get;
			set;
		}

		public double JieKuan
		{
			get;
			set;
		}

		public double JieGao
		{
			get;
			set;
		}

		public BriraLin.RvtWrapper.Core.DB.ICurve LayoutCurve
		{
			get;
			set;
		}

		public string Material
		{
			get;
			set;
		}

		public double OutLenght
		{
			get;
			set;
		}

		public string BianHao
		{
			get;
			set;
		}
	}

	[System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared), System.ComponentModel.Composition.Export(typeof(BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Interfaces.IGuoLiangChuangTaiProvider))]
	public partial class GuoLiangChuangTaiProvider : BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service.BaseCommonProvider, BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Interfaces.IGuoLiangChuangTaiProvider, BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Interfaces.IBaseCommonProvider
	{
	}
}
