/*
 * Holds one province's name, its list of Rule entries and a checked flag as a plain
 * XML-serializable record; either constructor fills it, and the properties read and write the
 * backing fields directly.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using BriraLin.RAC.UserInterfaces.UI.Activate.BindingRules;

namespace ActivateClient.Info.BindingRules
{
    /// <summary>
    /// A province of the binding rules: the rule libraries bound there.
    /// </summary>
    [XmlType]
    public class Province
    {
        string provinceName;
        List<Rule> provinceRules;
        bool isChecked;
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.provinceName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.provinceName = value; }
        }
        public List<Rule> Rules
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.provinceRules; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.provinceRules = value; }
        }
        /// <summary>
        /// 选择状态
        /// </summary>
        public bool IsChecked
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.isChecked; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.isChecked = value; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Province(string name, List<Rule> rules)
        {
            this.Name = name;
            // The caller's list itself is kept, not a copy, so later changes to it show through
            // Rules; a null list stays null.
            this.Rules = rules;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Province()
        {
            // XmlSerializer needs this parameterless constructor; it starts Rules as an empty
            // list, so Rules is not null here, while Name stays null and IsChecked false.
            this.Rules = new List<Rule>();
        }
    }
}
