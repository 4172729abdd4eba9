#region using


#endregion

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Models
{
	/// <summary>
	///     工程特征数据类
	/// </summary>
	public class ProjectFeatureData
	{
		/// <summary>
		///     工程编号
		/// </summary>
		public int ProjectNumber { get; set; }

		/// <summary>
		///     工程特征
		/// </summary>
		public string ProjectFeature { get; set; }
	}
}
