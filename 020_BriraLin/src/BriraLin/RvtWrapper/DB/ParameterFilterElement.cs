/*
 * Wraps a host parameter filter element. It offers static factories and a static applicability
 * check, plus instance members that read and replace the filter's categories and rules. Wrapper
 * ids and rules are converted to host lists before each host call, and host results are wrapped
 * back into new lists. The getters return copies, so edits to them change nothing until they are
 * passed to SetCategories or SetRules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host ParameterFilterElement and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.ParameterFilterElement), typeof(IParameterFilterElement), typeof(ParameterFilterElement))]
    public class ParameterFilterElement : FilterElement, IParameterFilterElement
    {
        public ParameterFilterElement(DB.ParameterFilterElement parameterFilterElement)
            : base(parameterFilterElement)
        {
        }

        protected ParameterFilterElement()
            : base((DB.FilterElement)null)
        {
        }

        public DB.ParameterFilterElement RvtParameterFilterElement => (DB.ParameterFilterElement)RvtElement;

        /// <summary>
        /// Categories are converted with ToRvtDb_ElementId here, while SetCategories below uses
        /// Convert.getRevitObject with an as cast.
        /// </summary>
        public static IParameterFilterElement Create(IDocument document, string name, ICollection<IElementId> categories) =>
            Utils.Wrap<IParameterFilterElement>(DB.ParameterFilterElement.Create(document.ToRvtDb_Document(), name, categories.Select(x => x.ToRvtDb_ElementId()).ToList()));

        /// <summary>
        /// Rules are converted one by one with an as cast, so a rule object that is not a host
        /// FilterRule becomes a null entry in the list sent to the host.
        /// </summary>
        public static IParameterFilterElement Create(IDocument document, string name, ICollection<IElementId> categories, IList<IFilterRule> rules) =>
            Utils.Wrap<IParameterFilterElement>(DB.ParameterFilterElement.Create(document.ToRvtDb_Document(), name, categories.Select(x => x.ToRvtDb_ElementId()).ToList(), rules.Select(x => Convert.getRevitObject(x) as DB.FilterRule).ToList()));

        /// <summary>
        /// This static form needs a document and categories. The instance overload below passes
        /// only the rules to the held filter.
        /// </summary>
        public static bool AllRuleParametersApplicable(IDocument document, ICollection<IElementId> categories, IList<IFilterRule> rules) =>
            DB.ParameterFilterElement.AllRuleParametersApplicable(document.ToRvtDb_Document(), categories.Select(x => x.ToRvtDb_ElementId()).ToList(), rules.Select(x => Convert.getRevitObject(x) as DB.FilterRule).ToList());

        public bool AllRuleParametersApplicable(IList<IFilterRule> rules) => RvtParameterFilterElement.AllRuleParametersApplicable(rules.Select(x => Convert.getRevitObject(x) as DB.FilterRule).ToList());

        public void ClearRules() => RvtParameterFilterElement.ClearRules();

        /// <summary>
        /// ToList builds a new list of wrapped ids, so adding to it or removing from it leaves the
        /// filter unchanged.
        /// </summary>
        public ICollection<IElementId> GetCategories() => RvtParameterFilterElement.GetCategories().Select(x => Utils.Wrap<IElementId>(x)).ToList();

        public IList<IElementId> GetRuleParameters() => RvtParameterFilterElement.GetRuleParameters().Select(x => Utils.Wrap<IElementId>(x)).ToList();

        public IList<IFilterRule> GetRules() => RvtParameterFilterElement.GetRules().Select(x => Utils.Wrap<IFilterRule>(x)).ToList();

        public void SetCategories(ICollection<IElementId> categories) => RvtParameterFilterElement.SetCategories(categories.Select(x => Convert.getRevitObject(x) as DB.ElementId).ToList());

        /// <summary>
        /// Sends the whole converted list to the host in one call; a null list makes Select throw
        /// ArgumentNullException.
        /// </summary>
        public void SetRules(IList<IFilterRule> rules) => RvtParameterFilterElement.SetRules(rules.Select(x => Convert.getRevitObject(x) as DB.FilterRule).ToList());
    }
}
