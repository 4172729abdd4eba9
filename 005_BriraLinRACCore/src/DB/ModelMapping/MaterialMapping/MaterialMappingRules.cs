using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.FamilyName;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.Property;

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

		private FamilyNameOption _familyName;
		private IList<PropertyMappingRuleItem> _mappingDatas;

		/// <summary>
		/// The attribute name of the family name (its first part's).
		/// </summary>
		public string AttributeName { get; set; }

		/// <summary>
		/// The name format being edited for the family-name rule, its parts its keys: at first the rule's
		/// (first) format. UpdateAll makes it the rule's.
		/// </summary>
		public FamilyNameOption FamilyName
		{
			get
			{
				if (_familyName == null)
				{
					var rule = GetRule(MaterialSourceType.FamilyName) as FamilyNameMappingRule;
					_familyName = rule == null ? null : rule.FamilyNameOptions.FirstOrDefault();
				}
				return _familyName;
			}
			set { _familyName = value; }
		}

		/// <summary>
		/// The rows being edited for the property rules, each with its rule's source type and its place: at
		/// first the instance and type rules' rows. UpdateAll makes them the rules'.
		/// </summary>
		public IList<PropertyMappingRuleItem> MappingDatas
		{
			get
			{
				if (_mappingDatas == null)
				{
					_mappingDatas = new List<PropertyMappingRuleItem>();
					foreach (var rule in _rules.OfType<PropertyMappingRule>())
					{
						foreach (var item in rule.RuleItems)
						{
							item.MaterialSourceType = rule.SourceType.ToString();
							item.Id = item.SortIndex = _mappingDatas.Count;
							_mappingDatas.Add(item);
						}
					}
				}
				return _mappingDatas;
			}
			set { _mappingDatas = value; }
		}

		/// <summary>
		/// A new rule of the source, in use, after the rules there are; it joins them.
		/// </summary>
		public IMaterialMappingRule Create(MaterialSourceType sourceType)
		{
			IMaterialMappingRule rule;
			switch (sourceType)
			{
				case MaterialSourceType.FamilyName:
					rule = new FamilyNameMappingRule();
					break;
				case MaterialSourceType.TypeProperty:
					rule = new TypePropertyMappingRule();
					break;
				default:
					rule = new InstancePropertyMappingRule();
					break;
			}
			rule.Level = _rules.Count;
			rule.IsInUse = true;
			Add(rule);
			return rule;
		}

		/// <summary>
		/// The edited family name format and property rows become the rules' (each row its source's rule's,
		/// in their places).
		/// </summary>
		public void UpdateAll()
		{
			var mappingDatas = MappingDatas;
			foreach (var rule in _rules)
			{
				var familyNameRule = rule as FamilyNameMappingRule;
				if (familyNameRule != null && _familyName != null)
				{
					familyNameRule.FamilyNameOptions.Clear();
					familyNameRule.FamilyNameOptions.Add(_familyName);
				}
				var propertyRule = rule as PropertyMappingRule;
				if (propertyRule != null)
				{
					propertyRule.RuleItems.Clear();
					foreach (var item in mappingDatas.Where(d => d.MaterialSourceType == propertyRule.SourceType.ToString()).OrderBy(d => d.SortIndex))
					{
						propertyRule.RuleItems.Add(item);
					}
				}
			}
		}
	}
}
