using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping
{
	public class MaterialMappingRules
	{
		private readonly IList<IMaterialMappingRule> _rules;
		public IList<IMaterialMappingRule> GetAllRules()
		{
			return _rules;
		}
		/// <summary>
		/// Lookup is linear over the sorted list.
		/// </summary>
		public IMaterialMappingRule GetRule(MaterialSourceType sourceType)
		{
			// Returns the first rule of that source type in Level order, or null when none
			// matches.
			foreach (var rule in _rules)
				if (rule.SourceType == sourceType)
					return rule;

			return null;
		}

		public void Add(IMaterialMappingRule rule)
		{
			_rules.Add(rule);
			SortRules();
		}

		public void Clear()
		{
			_rules.Clear();
		}

		private void SortRules()
		{
			// OrderBy is stable, so rules with equal Level keep their insertion order. Lower Level
			// comes first.
			var sorted = _rules.OrderBy(rule => rule.Level).ToList();
			_rules.Clear();
			foreach (var rule in sorted)
				_rules.Add(rule);
		}

		public MaterialMappingRules()
		{
			_rules = new List<IMaterialMappingRule>();
		}
	}
}
