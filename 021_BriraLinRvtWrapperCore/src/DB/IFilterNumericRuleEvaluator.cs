namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Numeric comparison; the double overload also takes a tolerance.
	/// </summary>
	public interface IFilterNumericRuleEvaluator
	{
		bool IsValidObject { get; }
		bool Evaluate(int p0, int p1);
		bool Evaluate(double p0, double p1, double p2);
	}
}
