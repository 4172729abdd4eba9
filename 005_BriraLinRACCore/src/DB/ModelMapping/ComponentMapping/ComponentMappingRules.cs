using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping
{
	public class ComponentMappingRule
	{
		#region 表名与列名

		public const string COLUMN_BIMNAME = "BIMNAME";
		public const string COLUMN_REVITKEY = "REVITKEY";
		public const string COLUMN_GROUPNAME = "GROUPNAME";

		#endregion

		public IList<ComponentMappingRuleItem> RuleItems { get; private set; }
		public ComponentMappingRule()
		{
			// The list is created once here and the setter is private, so callers add items to
			// this list rather than replace it.
			RuleItems = new List<ComponentMappingRuleItem>();
			AllMappingItems = new List<MappingItem>();
		}

		/// <summary>
		/// How each Revit category, family and element name maps to a construct item.
		/// </summary>
		public IList<MappingItem> AllMappingItems { get; private set; }
	}

	/// <summary>
	/// One mapping: the Revit category, family and element names and the construct item they match.
	/// </summary>
	public class MappingItem
	{
		public string SourceBuiltInCategoryName { get; set; }
		public string SourceFamilyName { get; set; }
		public string SourceElementName { get; set; }
		public ConstructItem GclMatchItem { get; set; }
	}

	public class ComponentMappingRuleItem
	{
		public string RevitKey { get; set; }
		public string BimName { get; set; }
		public string GroupName { get; set; }
	}
}
