/*
 * Plain enums for the activation client; each one starts at 0 with its first member, which is None
 * where present.
 */
namespace ActivateClient
{
	public enum Partner
	{
		None,
		BriraLin,
		Alvorio,
		Lorvilor
	}

	public enum ProductVersions
	{
		None,
		Ver2015,
		Ver2016,
		Ver2017,
		Ver2018,
		Ver2019,
		Ver2020,
		VerMax
	}

	public enum Products
	{
		None,
		ArchitectureQuantities,
		MepQuantities,
		StructureQuantities
	}

	public enum SerialNumberVersions
	{
		None,
		Ver1,
		/// <summary>
		/// VerMax is set to 1, the same value as Ver1, so the two names compare equal.
		/// </summary>
		VerMax = 1
	}

	public enum ActivateStatus
	{
		TrialExpired,
		Trial,
		ActivateExpired,
		Activated
	}

	public enum ActivateType
	{
		Trial,
		Internal,
		Gift,
		Partner,
		Customer
	}
}
