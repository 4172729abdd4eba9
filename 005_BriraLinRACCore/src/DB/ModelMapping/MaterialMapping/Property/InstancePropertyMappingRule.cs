/*
 * A property rule whose source type is Instance; everything else comes from PropertyMappingRule.
 */
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.Property;

namespace BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.Property
{
	public class InstancePropertyMappingRule : PropertyMappingRule
	{
		public override MaterialSourceType SourceType { get { return MaterialSourceType.Instance; } }
	}
}
