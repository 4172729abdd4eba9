/*
 * Base of family elements, carrying a family category that can be read and set.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFamilyBase : IElement, IDisposable
	{
		ICategory FamilyCategory { get; set; }
	}
}
