/*
 * Unit kinds with explicit values. UT_Undefined is -2 and UT_Custom is -1, so an unset field
 * defaults to 0, which is UT_Length, not UT_Undefined.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Unit kinds of the 2013-2015 host API, cast by value in both directions.
	/// </summary>
	public enum UnitType
	{
		UT_Undefined = -2,
		UT_Custom = -1,
		UT_Length = 0,
		UT_Area = 1,
		UT_Volume = 2,
		UT_Angle = 3,
		UT_Number = 4,
		UT_SheetLength = 5,
		UT_SiteAngle = 6,
		UT_HVAC_Density = 7,
		UT_HVAC_Energy = 8,
		UT_HVAC_Friction = 9,
		UT_HVAC_Power = 10,
		UT_HVAC_Power_Density = 11,
		UT_HVAC_Pressure = 12,
		UT_HVAC_Temperature = 13,
		UT_HVAC_Velocity = 14,
		UT_HVAC_Airflow = 15,
		UT_HVAC_DuctSize = 16,
		UT_HVAC_CrossSection = 17,
		UT_HVAC_HeatGain = 18,
		UT_Electrical_Current = 19,
		UT_Electrical_Potential = 20,
		UT_Electrical_Frequency = 21,
		UT_Electrical_Illuminance = 22,
		UT_Electrical_Luminous_Flux = 23,
		UT_Electrical_Power = 24,
		UT_HVAC_Roughness = 25,
		/// <summary>
		/// The value 26 is skipped, so casting 26 to this enum yields an unnamed value.
		/// </summary>
		UT_HVAC_AirflowDensity = 27,
	}
}
