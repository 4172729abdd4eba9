namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Group under which a bound parameter is shown; cast by value to the host's groups.
	/// </summary>
	public enum BuiltInParameterGroup
	{
		INVALID = -1,
		PG_CONSTRAINTS = -5000000,
		PG_CONSTRUCTION = -5000001,
		PG_DATA = -5000002,
		PG_GEOMETRY = -5000003,
		PG_IDENTITY_DATA = -5000004,
		PG_MATERIALS = -5000005,
		PG_TEXT = -5000006,
	}
}
