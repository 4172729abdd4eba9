/*
 * A property rule that reports the Type source type and inherits the rest from
 * PropertyMappingRule.
 */
namespace BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.Property
{
	public class TypePropertyMappingRule : PropertyMappingRule
	{
		public override MaterialSourceType SourceType
		{
			get { return MaterialSourceType.Type; }

		}
	}
}
