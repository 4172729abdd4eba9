/*
 * Gives the HostObjAttributes wrapper a typed view of a Revit HostedSweepType; with no
 * constructors declared, only the implicit parameterless one exists.
 */
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace HostedSweepTypes
{
	[Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.HostedSweepType), typeof(BriraLin.RvtWrapper.Core.DB.IHostedSweepType), typeof(HostedSweepTypes.HostedSweepTypeWrapper))]
	class HostedSweepTypeWrapper : BriraLin.RvtWrapper.DB.HostObjAttributes, IHostedSweepType
	{
		internal Autodesk.Revit.DB.HostedSweepType RvtHostedSweepType
		{
			get { return (Autodesk.Revit.DB.HostedSweepType)this.RvtHostObjAttributes; }
		}
	}
}
