/*
 * One layer of a compound structure: its function, material and width are settable, and LayerId is
 * read-only.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ICompoundStructureLayer
	{
		MaterialFunctionAssignment Function { get; set; }
		int LayerId { get; }
		IElementId MaterialId { get; set; }
		double Width { get; set; }
	}
}
