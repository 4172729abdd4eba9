/*
 * Six power-of-two product bits that combine; no member is 0.
 */
using System;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Common.Constant
{
	[Flags]
	public enum Production
	{
		Arch = 1,
		Mep = 2,
		Structure = 4,
		ArchModel = 8,
		MepModel = 16,
		StructureModel = 32
	}
}
