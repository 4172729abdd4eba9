namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModelDatas
{
	/// <summary>
	/// Pairs a task column with the project-plan column it maps to.
	/// </summary>
	public class ProjectMatchRuleData
	{
		public string TaskColumnName { get; set; }

		public string ProjectColumnName { get; set; }
	}
}
