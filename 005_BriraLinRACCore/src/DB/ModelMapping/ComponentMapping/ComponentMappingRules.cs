using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping
{
	public class ComponentMappingRule
	{
		public IList<ComponentMappingRuleItem> RuleItems { get; private set; }
		public ComponentMappingRule()
		{
			// The list is created once here and the setter is private, so callers add items to
			// this list rather than replace it.
			RuleItems = new List<ComponentMappingRuleItem>();
		}
	}

	public class ComponentMappingRuleItem
	{
		public string RevitKey { get; set; }
		public string BimName { get; set; }
		public string GroupName { get; set; }
	}
}
