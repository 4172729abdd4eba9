/*
 * Decides whether a bill item may be added under the rule manager's quantity combination rules,
 * and prepares formula text for a component type. Initialize must run before anything reads the
 * formula collections. It resets the lists, creates the dictionary, then fetches the component's
 * formulas from the rule manager and maps each IF formula to a rewritten form. The rule manager
 * arrives through an MEF import, and the operator signs come from a static table loaded once for
 * the type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon
{
	/// <summary>
	///     判断是否满足条件的接口
	/// </summary>
	[Export(typeof(ISatisfyExpression))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class SatisfyExpressionHelper : ISatisfyExpression
	{
		/// <summary>
		/// Shared by all instances and filled once in the static constructor; GetPropertyExpression
		/// tests its input against these signs.
		/// </summary>
		private static IList<string> _operateSigns;

		private IList<string> _formulaExpressList;
		private IList<string> _formulaExpreDisplayList;
		/// <summary>
		/// Maps an original IF formula to its rewritten text; Dictionary.Add throws if the same
		/// formula appears twice.
		/// </summary>
		private IDictionary<string, string> _formulaExpreAndExpreDisplayDictionary;
		private IComponentGroupManager _groupManager;
		private IRevitModelManager _revitModelManager;
		private IProjInfoManager _projInfoManager;
		private IRuleManager _ruleManager;

		[Import]
		public IComponentGroupManager GroupManager
		{
			private get { return _groupManager; }
			set
			{
				_groupManager = value;
			}
		}

		[Import]
		public IRevitModelManager RevitModelManager
		{
			private get { return _revitModelManager; }
			set
			{
				_revitModelManager = value;
			}
		}

		[Import]
		public IProjInfoManager ProjInfoManager
		{
			private get { return _projInfoManager; }
			set
			{
				_projInfoManager = value;
			}
		}

		[Import]
		public IRuleManager CalRuleManage
		{
			private get { return _ruleManager; }
			set
			{
				_ruleManager = value;
			}
		}

		/// <summary>
		/// Returns true when there are no combination rules, when none match the type code, and
		/// also when some do match. It returns false only when an exception is raised, for example
		/// when a tjStr has no '@' and the [1] index throws.
		/// </summary>
		public bool IsSatisfyExpression(string tjStr)
		{
			//判断条件是否满足添加清单的条件
			try
			{
				List<QuantitiesCombinationItem> quantitiesCombinationItems = _ruleManager.CombinationQuantitiesItems;
				if (quantitiesCombinationItems == null || quantitiesCombinationItems.Count <= 0)
				{
					return true;
				}

				// Takes the text between the first '@' and the next one, so "A@T1" yields "T1".
				string type = tjStr.Split(new[] { '@' })[1];//清单计算规则类型

				List<QuantitiesCombinationItem> items = quantitiesCombinationItems.Where(i => i.CalculateTypeCode == type).ToList();

				//如果该类型规则不存在，代表该类型规则不限制添加清单
				if (items.Count <= 0)
				{
					return true;
				}

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public void Initialize(ComponentType componentType, string modelComponentId, bool isShowExceptionMessage)
		{
			// Order matters here: InitializeConvertExpression creates the dictionary that
			// InitializeJuge adds to, so swapping these calls would leave that field null on a
			// first call.
			InitializeConvertExpression();
			InitializeJuge(componentType, modelComponentId, isShowExceptionMessage);
		}

		public string GetConversionExpression(string expression)
		{
			return string.Empty;
		}

		/// <summary>
		/// Returns the input unchanged when it contains no operator sign and is numeric, such as
		/// "12". Any other input, with or without operators, is handed to GetConversionExpression.
		/// </summary>
		public string GetPropertyExpression(string expression)
		{
			if (!_operateSigns.Where(expression.Contains).Any())
			{
				var singleValue = expression;
				if (Util.IsNumric(singleValue))
				{
					return singleValue;
				}
			}//如果包含了运算符也是通过这种方式

			string backExpression;

			//先转换编辑中的表达式
			backExpression = GetConversionExpression(expression);//转换表达式

			return backExpression;
		}

		private void InitializeJuge(ComponentType componentType, string modelComponentId, bool isShowExceptionMessage)
		{
			/**转换表达式并初始化表达式，隔离一部分耦合代码 */
			_formulaExpressList = new List<string>();
			_formulaExpreDisplayList = new List<string>();

			// The rule manager returns the component's formulas and their display forms, which are
			// paired by index.
			var decExpressionOperandString = _ruleManager.CalculateExpreFormula(componentType.TypeId, modelComponentId, isShowExceptionMessage, false);

			// FormulaDisplayList must hold at least as many entries as FormulaList, or the indexer
			// throws.
			for (int i = 0; i < decExpressionOperandString.FormulaList.Count; i++)
			{
				_formulaExpressList.Add(decExpressionOperandString.FormulaList[i]);
				_formulaExpreDisplayList.Add(decExpressionOperandString.FormulaDisplayList[i]);
			}

			//对formulaExpressList处理，$VARIABELNAME的值，从功能语句的实参列表中获取
			for (int i = 0; i < _formulaExpressList.Count; i++)
			{
				var forLoopDeclareVar = _formulaExpressList[i];

				if (forLoopDeclareVar.ToCharArray().Length < 5)
				{
					continue;
				}


				// Characters are copied one at a time, and a '-' followed by '5' keeps the '-' and
				// drops the '5'. When a 'D' is followed by ',' or an 'E' by ';', everything
				// gathered so far is replaced by that formula's display text and copying
				// continues. For example, "IF D,1" with display text X becomes "X,1".
				if (forLoopDeclareVar.Contains("IF"))
				{
					List<string> retList = new List<string>();
					for (int j = 0; j < forLoopDeclareVar.ToCharArray().Length; j++)
					{
						retList.Add(forLoopDeclareVar[j].ToString());

						// The j + 1 < Length checks stop the look-ahead at the last character.
						if ((forLoopDeclareVar[j] == '-') && (j + 1 < forLoopDeclareVar.Length) && (forLoopDeclareVar[j + 1] == '5'))
						{
							j++;
						}
						else
						{
							if (retList.Count > 0)
							{
								if (retList.Last() == "D" && j + 1 < forLoopDeclareVar.Length && forLoopDeclareVar[j + 1] == ',')
								{
									var actualParameter = _formulaExpreDisplayList[i];
									retList.Clear();
									//获取真正的类型

									retList.Add(actualParameter);
								}
								else
								{
									if (retList.Last() == "E" && j + 1 < forLoopDeclareVar.Length && forLoopDeclareVar[j + 1] == ';')
									{
										var actualParameter = _formulaExpreDisplayList[i];
										retList.Clear();
										//获取真正的类型

										retList.Add(actualParameter);
									}

								}
							}
						}

					}

					var strRetList = retList.Aggregate(string.Empty, (current, s) => current + s);
					if (!string.IsNullOrEmpty(strRetList))
					{
						// A non-empty result is stored under the original formula text.
						_formulaExpreAndExpreDisplayDictionary.Add(forLoopDeclareVar, strRetList);
					}
				}
			}
		}

		/// <summary>
		/// Resets both formula lists and creates the dictionary that InitializeJuge fills. For
		/// $VARIABLE_ formulas the copying scheme swaps in display text after an 'e' followed by
		/// ','.
		/// </summary>
		private void InitializeConvertExpression()
		{
			_formulaExpressList = new List<string>();
			_formulaExpreDisplayList = new List<string>();
			_formulaExpreAndExpreDisplayDictionary = new Dictionary<string, string>();
			for (int i = 0; i < _formulaExpressList.Count; i++)
			{
				string forLoopDeclareVar = _formulaExpressList[i];

				if (!_formulaExpressList[i].Contains("$VARIABLE_"))
				{
					continue;
				}
				List<string> retList = new List<string>();

				for (int j = 0; j < forLoopDeclareVar.ToCharArray().Length; j++)
				{
					retList.Add(forLoopDeclareVar[j].ToString());

					if ((forLoopDeclareVar[j] == '-') && (forLoopDeclareVar[j + 1] == '5'))
					{
						j++;
					}
					else
					{
						if (retList.Count > 0)
						{
							if (retList.Last() == "e" && forLoopDeclareVar[j + 1] == ',')
							{
								var actualParameter = _formulaExpreDisplayList[i];
								retList.Clear();
								//获取真正的类型

								retList.Add(actualParameter);
							}
						}
					}

				}

				var strRetList = retList.Aggregate(string.Empty, (current, s) => current + s);
				if (!string.IsNullOrEmpty(strRetList))
				{
					_formulaExpreAndExpreDisplayDictionary.Add(forLoopDeclareVar, strRetList);
				}

			}

		}

		#region operate node

		/**操作节点转换处理开始，表达式里面包括 如果、返回、所属关系等其他剔除计算的节点 */
		private bool IsUnExpreNode(string juge)
		{
			if (
				juge.Contains("IF")
				|| juge.Contains("returnName")
				|| juge.Contains("运算符")
				)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Runs once before the type is first used, so every instance shares one operator sign
		/// list.
		/// </summary>
		static SatisfyExpressionHelper()
		{
			_operateSigns = CalOperateHelper.GetOperateExp();
		}

		#endregion
	}
}
