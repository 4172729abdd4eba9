namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// String comparison; the flag controls case sensitivity.
	/// </summary>
	public interface IFilterStringRuleEvaluator
	{
		bool IsValidObject { get; }
		bool Evaluate(string p0, string p1, bool p2);
	}
}
