/*
 * Keeps a property's InterResults list, empty from construction, and finds an entry by code only
 * if the rule data holds a rule parameter with that code; else it logs an error and returns null.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.Logic;

namespace BriraLin.RAC.Core.DB.Property
{
	public partial class AnalysisProperty : ComponentProperty
	{
		public IList<InterResult> InterResults { get; private set; }
	
		void Init()
		{
			InterResults = new List<InterResult>();
		}	

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="code">属性编码</param>
		public AnalysisProperty(string code)
			:base(code)
		{
			Init();
		}

		/// <summary>
		/// 通过编码获取隐含计算结果集
		/// </summary>
		/// <param name="code">隐含计算属性编码</param>
		/// <returns>匹配条件的隐含计算结果</returns>
		public InterResult GetInterResult(string code)
		{
			using (IDataContext dataContext = LogicContext.DataContext)
			{
				var rulePara = dataContext.GetRuleParaById(code);
				if (rulePara == null)
				{
					LogicContext.LogManager.Error(string.Format("编码为[{0}]的非公式属性为空，请检查规则文件", code));
					return null;
				}

				// Also null when no entry matches; with duplicate codes the first one wins.
				return InterResults.FirstOrDefault(i => i.Code == code);
			}
		}
	}
}
