namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Storage and meaning of a parameter definition; Invalid is zero.
	/// </summary>
	public enum ParameterType
	{
		Invalid = 0,
		Text = 1,
		Integer = 2,
		Number = 3,
		Length = 4,
		Area = 5,
		Volume = 6,
		Angle = 7,
		URL = 8,
		Material = 9,
		YesNo = 10,
		Force = 11,
		LinearForce = 12,
		AreaForce = 13,
		Moment = 14,
		NumberOfPoles = 15,
		FixtureUnit = 16,
		FamilyType = 17,
		LoadClassification = 18,
		Image = 19,
	}
}
