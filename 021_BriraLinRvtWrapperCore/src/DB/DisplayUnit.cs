namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// The unit system a document displays its values in (the 2013 host API's), cast by value in both
	/// directions.
	/// </summary>
	public enum DisplayUnit
	{
		IMPERIAL = 0,
		METRIC = 1
	}
}
