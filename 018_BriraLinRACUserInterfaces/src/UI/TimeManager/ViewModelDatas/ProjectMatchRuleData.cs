namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModelDatas
{
	/// <summary>
	/// Pairs a task column with the project-plan column it maps to.
	/// </summary>
	public class ProjectMatchRuleData
	{
		public string TaskColumnName { get; set; }

		public string ProjectColumnName { get; set; }

		/// <summary>
		/// The rule takes part in the import.
		/// </summary>
		public bool IsValid { get; set; }

		/// <summary>
		/// One of the built-in rules (the reset restores them).
		/// </summary>
		public bool IsDefaultRule { get; set; }

		public int OrderNumber { get; set; }

		/// <summary>
		/// The column of the imported plan that gives a task's outline level.
		/// </summary>
		public string OutlineLevelProjectColumnName { get; set; }

		/// <summary>
		/// The property of the task grid's row the column goes to.
		/// </summary>
		public string RevitFlexGridPropertyName { get; set; }
	}
}
