using BriraLin.RvtWrapper.Core.DB;

using JetBrains.Annotations;

namespace BriraLin.RvtWrapper.Core.Utilities
{
	/// <summary>
	/// Both methods convert through the same display unit, so a value converted out and back uses
	/// one unit throughout.
	/// </summary>
	[PublicAPI]
	public interface IUnitUtils
	{
		/// <summary>
		/// Returns the value converted from project internal units
		/// to the corresponding display units for a given unit type.
		/// </summary>
		double ConvertFromInternalUnits ( double value, DisplayUnitType displayUnit );

		/// <summary>
		/// Returns the value converted into the project internal units
		/// for a given display unit type.
		/// </summary>
		double ConvertToInternalUnits ( double displayValue, DisplayUnitType displayUnit );
	}
}
