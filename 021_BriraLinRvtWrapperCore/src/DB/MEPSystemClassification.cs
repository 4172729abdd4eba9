/*
 * MEP system classifications with explicit values from 0 to 18. UndefinedSystemClassification is
 * zero, so it is the value of any unset field of this type.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum MEPSystemClassification
	{
		UndefinedSystemClassification = 0,
		SupplyAir = 1,
		ReturnAir = 2,
		ExhaustAir = 3,
		SupplyHydronic = 4,
		ReturnHydronic = 5,
		DomesticHotWater = 6,
		DomesticColdWater = 7,
		Sanitary = 8,
		PowerBalanced = 9,
		PowerUnBalanced = 10,
		DataCircuit = 11,
		Vent = 12,
		Storm = 13,
		FireProtectWet = 14,
		FireProtectDry = 15,
		FireProtectPreaction = 16,
		FireProtectOther = 17,
		OtherPipe = 18,
	}
}
