/*
 * Describes a user De method template stored in the RevitModel_UserDeMethodTemplate table, adding
 * materials, reference and note text to the fields from MethodTemplateBase, with a copy
 * constructor.
 */
namespace BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De
{
	public class DeMethodTemplate : MethodTemplateBase
	{
		#region 表名与列名

		public const string TABLE_NAME = "RevitModel_UserDeMethodTemplate";
		public const string COLUMN_MATERIALS = "materials";
		public const string COLUMN_NOTE = "note";
		public const string COLUMN_REFERENCE = "reference";

		#endregion

		public string Materials
		{
			get;
			set;
		}

		public string Reference
		{
			get;
			set;
		}

		public string Note
		{
			get;
			set;
		}

		public DeMethodTemplate()
		{
		}

		/// <summary>
		/// Reads each field from c, so a null c throws before anything is set.
		/// </summary>
		public DeMethodTemplate(DeMethodTemplate c)
		{
			Id = c.Id;
			Name = c.Name;
			ComponentName = c.ComponentName;
			Description = c.Description;
			JudgeCondition = c.JudgeCondition;
			CreatedDate = c.CreatedDate;
			PropType = c.PropType;
			// Copies Ids into a new list so changes to one list do not affect the other; a null
			// list stays null.
			Ids = c.Ids == null ? null : new System.Collections.Generic.List<int>(c.Ids);
			IsParam = c.IsParam;
			IsDefault = c.IsDefault;
			Materials = c.Materials;
			Reference = c.Reference;
			Note = c.Note;
		}
	}
}
