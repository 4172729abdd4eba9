/*
 * Wraps a Revit HostObjAttributes type and moves its compound structure in and out, converting
 * between the Revit CompoundStructure and the ICompoundStructure wrapper on each call.
 */
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
	[Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.HostObjAttributes), typeof(BriraLin.RvtWrapper.Core.DB.IHostObjAttributes), typeof(BriraLin.RvtWrapper.DB.HostObjAttributes))]
	public class HostObjAttributes : ElementType, IHostObjAttributes
	{
		public HostObjAttributes(Autodesk.Revit.DB.HostObjAttributes hostObjAttributes)
		    : base(hostObjAttributes)
		{
		}

		protected HostObjAttributes()
		{
		}

		public Autodesk.Revit.DB.HostObjAttributes RvtHostObjAttributes
		{
			get { return (Autodesk.Revit.DB.HostObjAttributes)RvtElementType; }
		}

		public ICompoundStructure GetCompoundStructure()
		{
			// Each call builds a new wrapper around whatever structure Revit returns.
			return new CompoundStructure(RvtHostObjAttributes.GetCompoundStructure());
		}

		public void SetCompoundStructure(ICompoundStructure structure)
		{
			// GetRvtItem unwraps the argument back to the Revit object before Revit sees it.
			RvtHostObjAttributes.SetCompoundStructure(CompoundStructure.GetRvtItem(structure));
		}
	}
}
