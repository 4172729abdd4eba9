/*
 * Product variants numbered from 0 by default; Unknown comes last, at 5.
 */
using System.Diagnostics.CodeAnalysis;

namespace BriraLin.RvtWrapper.Core.ApplicationServices
{
	public enum ProductType
	{
		Architecture,
		Structure,
		MEP,
		Revit,
		LT,
		Unknown
	}
}
