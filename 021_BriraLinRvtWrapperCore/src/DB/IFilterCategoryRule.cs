/*
 * Filter rule over a set of category ids, read and replaced as a collection; setting the ids
 * returns a bool.
 */
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFilterCategoryRule : IFilterRule
	{
		ICollection<IElementId> GetCategories();
		bool SetCategories(ICollection<IElementId> categories);
	}
}
