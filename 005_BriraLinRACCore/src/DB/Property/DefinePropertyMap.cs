using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Logic;


namespace BriraLin.RAC.Core.DB.Property
{
	/// <summary>
	/// 定义属性列表
	/// </summary>
	public class DefinePropertyMap
	{
		/// <summary>
		/// Fixed at construction; copies made from a prototype get their own guid.
		/// </summary>
		readonly Guid _guid;
		readonly IDictionary<string, ProfessionProperty> _professionPropertyMap;

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="Guid">构件guid</param>
		/// <returns>无返回值</returns>
		/// <remarks></remarks>
		public DefinePropertyMap(Guid id)
		{
			_guid = id;
			_professionPropertyMap = new Dictionary<string, ProfessionProperty>();
		}

		/// <summary>
		/// 构造一个副本，主要用于添加多个记录时计算过程使用，以及多实例添加时多个实例间使用
		/// </summary>
		/// <param name="Guid">构件guid</param>
		/// <param name="prototype">原型</param>
		/// <returns>无返回值</returns>
		/// <remarks></remarks>
		public DefinePropertyMap(Guid id, DefinePropertyMap prototype)
			:this(id)
		{
			// Copies the map entries but not the property objects, so the copy and the prototype
			// share the same instances and a change to one property shows in both.
			foreach (var kvp in prototype._professionPropertyMap)
			{
				_professionPropertyMap[kvp.Key] = kvp.Value;
			}
		}

		/// <summary>
		/// 获取构件GUID
		/// </summary>
		/// <returns>构件GUID</returns>
		/// <remarks></remarks>
		public Guid GetGuid()
		{
			return _guid;
		}

		/// <summary>
		/// 添加或更新专业属性
		/// </summary>
		/// <param name="property"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public void ModifyProfessionProperty(ProfessionProperty property)
		{
			// Keyed by the property's own Code, so a second property with the same code replaces
			// the first.
			_professionPropertyMap[property.Code] = property;
		}

		/// <summary>
		/// 通过编码获取专业属性
		/// </summary>
		/// <param name="code">属性编码</param>
		/// <returns></returns>
		/// <remarks></remarks>
		public ProfessionProperty GetProfessionProperty(string code)
		{
			ProfessionProperty result;
			// A missing code gives null instead of throwing.
			_professionPropertyMap.TryGetValue(code, out result);
			return result;
		}

		/// <summary>
		/// 通过编码删除专业属性
		/// </summary>
		/// <param name="code">属性编码</param>
		/// <returns></returns>
		/// <remarks></remarks>
		public void RemoveProfessionProperty(string code)
		{
			// Removing a code that is not present does nothing.
			_professionPropertyMap.Remove(code);
		}

		/// <summary>
		/// 删除所有专业属性
		/// </summary>
		/// <returns></returns>
		/// <remarks></remarks>
		public void ClearProfessionProperty()
		{
			_professionPropertyMap.Clear();
		}

		/// <summary>
		/// 根据构件讯息 删除某一种内置属性
		/// </summary>
		/// <param name="componentType"></param>
		/// <returns></returns>
		public void ClearStructrueProfessionProperty(BriraLin.RAC.Core.DB.Component.Types.ComponentType componentType)
		{
				var logicFacade = LogicContext.LogicFacade;
                // Blocks on the task's Result, so this call waits until the rules have loaded.
                var rulePropertys = logicFacade.GetRuleParaContext().GetRuleParasByRuleType(RuleType.BuildProperty).Result;
                if (rulePropertys == null)
                {
                    LogicContext.LogManager.Error(string.Format("无法获取内置属性规则"));
                    return;
                }

                foreach (var structureRule in rulePropertys)
                {
                    // Only rules whose profession matches the component type's design profession
                    // are removed; properties of other professions stay.
                    if (componentType.GetDesignProfessionCode() != structureRule.ProfessionCode)
                    {
                        continue;
                    }

                    // Rule Id is used as the property code key.
                    _professionPropertyMap.Remove(structureRule.Id);
                }
		}

		/// <summary>
		/// 获取构件所有专业属性
		/// </summary>
		/// <returns>专业属性列表</returns>
		/// <remarks></remarks>
		public ICollection<ProfessionProperty> GetProfessionProperties()
		{
			// A live view of the map, not a copy: later changes show through it, and changing the
			// map while iterating it throws.
			return _professionPropertyMap.Values;
		}
	}
}
