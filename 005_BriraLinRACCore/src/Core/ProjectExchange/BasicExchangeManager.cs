/*
 * Two ways of handling a project's output rules. BasicExchangeManager answers every
 * IProjOutputRuleManager member by passing the call straight to the rule manager of whichever
 * model is current at that moment, and it stores no rules of its own. ProjOutputRuleExchange adds
 * an import step to any rule manager. It reads each file into a mode → name → items map and writes
 * each name's items into the bill or quota combination. Because the exchange manager is itself an
 * IProjOutputRuleManager, an import through it lands in the current model's rules.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.Core.Core.ProjectExchange
{
    /// <summary>
    /// The exchange of a project's settings with files, over the current project's output rules (the
    /// current model's, when asked): what it answers as an output rule manager is theirs.
    /// </summary>
    public class BasicExchangeManager : IProjOutputRuleManager
    {
        /// <summary>
        /// The source of the current model; it is asked again on every call and never cached.
        /// </summary>
        private readonly IRevitModelManager models;

        public BasicExchangeManager(IRevitModelManager models)
        {
            this.models = models;
        }

        /// <summary>
        /// The output rules of the project current when asked.
        /// </summary>
        private IProjOutputRuleManager Rules
        {
            // Looked up anew on each access. After the current model changes, the same manager
            // reads and edits the new model's rules.
            get { return models.CurrentModel.ProjOutputRuleMgr; }
        }

        public QuantitiesCombination QdQuantitiesCombination { get { return Rules.QdQuantitiesCombination; } }

        public QuantitiesCombination DeQuantitiesCombination { get { return Rules.DeQuantitiesCombination; } }

        public BasicConversion BasicConversion { get { return Rules.BasicConversion; } }

        /// <summary>
        /// Each overload below passes its arguments through unchanged, so its results and side
        /// effects are those of the current model's manager.
        /// </summary>
        public IList<QuantitiesCombinationItem> GetOutputRules(ComponentType type, bool isQd) { return Rules.GetOutputRules(type, isQd); }

        public IList<QuantitiesCombinationItem> GetOutputRules(ComponentType type, bool isQd, string typeClass) { return Rules.GetOutputRules(type, isQd, typeClass); }

        public IList<QuantitiesCombinationItem> GetOutputRules(ComponentDefine define, bool isQd) { return Rules.GetOutputRules(define, isQd); }

        public IList<QuantitiesCombinationItem> GetOutputRules(ModelInstance instance, bool isQd) { return Rules.GetOutputRules(instance, isQd); }

        public IList<QuantitiesCombinationItem> GetAttributeCombination(ComponentType type, bool isQd) { return Rules.GetAttributeCombination(type, isQd); }

        public int GetNextBasicConversionNumber(ComponentType type) { return Rules.GetNextBasicConversionNumber(type); }

        public IList<BasicConversionItem> GetAllBasicConversionItems(ComponentType type, QuantitiesCombinationItem item) { return Rules.GetAllBasicConversionItems(type, item); }

        public IList<BasicConversionItem> GetSelectedBasicConversionItems(ComponentType type, QuantitiesCombinationItem item) { return Rules.GetSelectedBasicConversionItems(type, item); }

        public void ModifyQuantitiesCombinationItem(ComponentType type, QuantitiesCombinationItem item, bool isAdd) { Rules.ModifyQuantitiesCombinationItem(type, item, isAdd); }

        public void ModifyBasicConversionItem(ComponentType type, BasicConversionItem item) { Rules.ModifyBasicConversionItem(type, item); }

        public void Clear() { Rules.Clear(); }

        public void ClearOutputItems() { Rules.ClearOutputItems(); }

        public bool DeleteBasicConversionItem(ComponentType type, string cellValue) { return Rules.DeleteBasicConversionItem(type, cellValue); }

        public bool DeleteAttrCombineItem(ComponentType type, string attribute, bool isQd) { return Rules.DeleteAttrCombineItem(type, attribute, isQd); }
    }

    public static class ProjOutputRuleExchange
    {
        /// <summary>
        /// Imports output rule files: each holds, by mode (bill, quota), the quantity combinations of
        /// component names (the form the output settings are imported in); they replace the rules' items
        /// of those names. The file's other modes are not output rules.
        /// </summary>
        public static void ImportProjOutputRuleConfig(this IProjOutputRuleManager rules, IList<string> files)
        {
            // One serializer is built for the whole call and reused for every file. Each file's
            // root must be this exact dictionary type, or ReadObject fails.
            var serializer = new DataContractSerializer(typeof(Dictionary<Mode, Dictionary<string, List<QuantitiesCombinationItem>>>));
            foreach (var file in files)
            {
                Dictionary<Mode, Dictionary<string, List<QuantitiesCombinationItem>>> config;
                // The stream is closed before any rule is changed. If a file fails to open or
                // read, the exception leaves this loop with that file's rules untouched, while
                // files read before it stay applied.
                using (var stream = File.OpenRead(file))
                {
                    config = (Dictionary<Mode, Dictionary<string, List<QuantitiesCombinationItem>>>)serializer.ReadObject(stream);
                }
                foreach (var mode in config)
                {
                    // Mode.Qd selects the bill combination and Mode.De the quota one. Any other
                    // mode gets null and is skipped.
                    var combination = mode.Key == Mode.Qd ? rules.QdQuantitiesCombination : mode.Key == Mode.De ? rules.DeQuantitiesCombination : null;
                    if (combination == null)
                        continue;
                    // Items are set by name, one file after another in list order. If two files
                    // carry the same component name, the later file's items are the ones kept.
                    foreach (var items in mode.Value)
                        combination.Items[items.Key] = items.Value;
                }
            }
        }
    }
}
