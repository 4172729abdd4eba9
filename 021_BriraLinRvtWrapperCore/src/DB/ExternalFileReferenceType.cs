/*
 * Kinds of external file reference, such as CAD links and keynote tables.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum ExternalFileReferenceType
	{
		CADLink = 0,
		DecalReference = 1,
		KeynoteTable = 2,
		RevitLink = 3,
		AssemblyCodeTable = 4,
	}
}
