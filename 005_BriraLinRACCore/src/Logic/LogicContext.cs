using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BriraLin.Framework;
using BriraLin.Framework.Logger;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.Logic
{
    /// <summary>
    /// The rule parameters loaded from the rule files, and the log. RuleParas and
    /// DesignProfessionCodes start empty; the rule loading fills them.
    /// </summary>
    public static class LogicContext
    {
        private static readonly List<RulePara> RuleParaList = new List<RulePara>();
        private static readonly Dictionary<ComponentType, string> ProfessionCodes = new Dictionary<ComponentType, string>();

        public static IList<RulePara> RuleParas
        {
            get { return RuleParaList; }
        }

        /// <summary>
        /// The design profession code of each component type.
        /// </summary>
        public static IDictionary<ComponentType, string> DesignProfessionCodes
        {
            get { return ProfessionCodes; }
        }

        public static ILogger LogManager
        {
            get { return FrameworkSetting.Logger; }
        }

        /// <summary>
        /// A view of the rule parameters as they are now; dispose it when done.
        /// </summary>
        public static IDataContext DataContext
        {
            get { return new RuleParaDataContext(RuleParaList.ToList()); }
        }

        public static LogicFacade LogicFacade
        {
            get { return new LogicFacade(); }
        }

        /// <summary>
        /// The design profession code of the component type, or null when none is known.
        /// </summary>
        public static string GetDesignProfessionCode(this ComponentType componentType)
        {
            string code;
            return ProfessionCodes.TryGetValue(componentType, out code) ? code : null;
        }

        private class RuleParaDataContext : IDataContext
        {
            private readonly IList<RulePara> _ruleParas;

            public RuleParaDataContext(IList<RulePara> ruleParas)
            {
                _ruleParas = ruleParas;
            }

            public RulePara GetRuleParaById(string id)
            {
                return _ruleParas.FirstOrDefault(p => p.Id == id);
            }

            public void Dispose()
            {
            }
        }
    }

    public interface IDataContext : IDisposable
    {
        /// <summary>
        /// The rule parameter with the id, or null.
        /// </summary>
        RulePara GetRuleParaById(string id);
    }

    public class LogicFacade
    {
        public RuleParaContext GetRuleParaContext()
        {
            return new RuleParaContext();
        }
    }

    public class RuleParaContext
    {
        /// <summary>
        /// The rule parameters of the rule type.
        /// </summary>
        public Task<IList<RulePara>> GetRuleParasByRuleType(RuleType ruleType)
        {
            IList<RulePara> ruleParas = LogicContext.RuleParas.Where(p => p.RuleType == ruleType).ToList();
            return Task.FromResult(ruleParas);
        }
    }

    /// <summary>
    /// A parameter of a calculation rule: its id (also the code of the property it defines), the
    /// design profession it belongs to and the kind of rule.
    /// </summary>
    public class RulePara
    {
        public string Id { get; set; }

        public string ProfessionCode { get; set; }

        public RuleType RuleType { get; set; }
    }

    public enum RuleType
    {
        /// <summary>
        /// The built-in properties of a component type.
        /// </summary>
        BuildProperty,
    }
}
