/*
 * Declares a filter element built from a set of category ids and a list of filter rules, each of
 * which can be read, replaced or cleared. AllRuleParametersApplicable takes its own rule list, so
 * a list can be checked without being set.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IParameterFilterElement : IFilterElement, IDisposable
	{
		bool AllRuleParametersApplicable(IList<IFilterRule> rules);
		void ClearRules();
		ICollection<IElementId> GetCategories();
		IList<IElementId> GetRuleParameters();
		IList<IFilterRule> GetRules();
		void SetCategories(ICollection<IElementId> categories);
		void SetRules(IList<IFilterRule> rules);
	}
}
