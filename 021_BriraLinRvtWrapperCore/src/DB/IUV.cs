/*
 * Declares a two-component U,V value with vector arithmetic. Operations that combine or scale it
 * return an IUV, so calls can be chained, and IsAlmostEqualTo has an overload that takes an
 * explicit precision.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IUV
	{
		IUV Add(IUV B);
		double AngleTo(IUV B);
		double CrossProduct(IUV B);
		double DistanceTo(IUV B);
		IUV Divide(double B);
		double DotProduct(IUV B);
		double GetLength();
		bool IsAlmostEqualTo(IUV B);
		bool IsAlmostEqualTo(IUV B, double precision);
		bool IsUnitLength();
		bool IsZeroLength();
		IUV Multiply(double B);
		IUV Negate();
		IUV Normalize();
		IUV Subtract(IUV B);
		string ToString();
		double U { get;} 
		double V { get;} 
	}
}
