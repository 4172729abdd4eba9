/*
 * Holds the choices from a rule form as plain properties with no logic: an on/off flag for each of
 * six rules, and a number and a selected text for rules two to six, with rule three taking two of
 * each. One further selected text records the wall side.
 */
namespace BriraLin.RAC.Core.AutoLayoutDatas
{
    public class GouZaoZhuConditionData
    {
        public bool FirstRuleIsChecked { get; set; }

        public bool SecondRuleIsChecked { get; set; }

        public bool ThirdRuleIsChecked { get; set; }

        public bool ForthRuleIsChecked { get; set; }

        public bool FifthRuleIsChecked { get; set; }

        public bool SixthRuleIsChecked { get; set; }

        public double SecondRuleText { get; set; }

        public double ThirdRuleTextOne { get; set; }

        public double ThirdRuleTextTwo { get; set; }

        public double ForthRuleText { get; set; }

        public double FifthRuleText { get; set; }

        public double SixthRuleText { get; set; }

        public string SecondRuleSelectedItem { get; set; }

        public string ThirdRuleSelectedItemOne { get; set; }

        public string ThirdRuleSelectedItemTwo { get; set; }

        public string ForthRuleSelectedItem { get; set; }

        public string FifthRuleSelectedItem { get; set; }

        public string SixthRuleSelectedItem { get; set; }

        public string WallSideSelectedItem { get; set; }

        /// <summary>
        /// Leaves every flag false, every number zero and every string null until a caller sets
        /// them.
        /// </summary>
        public GouZaoZhuConditionData()
        {
        }
    }
}
