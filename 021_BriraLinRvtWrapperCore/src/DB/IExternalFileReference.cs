/*
 * Describes a reference to an external file: its reference type, path kind, stored and absolute
 * paths, link status and referencing element.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IExternalFileReference
	{
		ExternalFileReferenceType ExternalFileReferenceType { get; }
		PathType PathType { get; }
		IModelPath GetAbsolutePath();
		LinkedFileStatus GetLinkedFileStatus();
		IModelPath GetPath();
		IElementId GetReferencingId();
	}
}
