/*
 * Lists material functions: None is 0, Finish2 is 5, then Membrane is 100 and StructuralDeck is
 * 200.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum MaterialFunctionAssignment
	{
		None = 0,
		Structure,
		Substrate,
		Insulation,
		Finish1,
		Finish2,
		Membrane = 100,
		StructuralDeck = 200
	}
}
