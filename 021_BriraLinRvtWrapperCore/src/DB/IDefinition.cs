/*
 * Read-only description of a parameter definition: its name, unit type, parameter type and group.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IDefinition
	{
		UnitType UnitType { get; }
		BuiltInParameterGroup ParameterGroup { get; }
		ParameterType ParameterType { get; }
		string Name { get; }
	}
}
