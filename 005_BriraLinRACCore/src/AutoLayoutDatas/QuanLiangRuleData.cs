namespace BriraLin.RAC.Core.AutoLayoutDatas
{
    using System.Collections.Generic;
    using BriraLin.RAC.Core.DataContract.AutoLayoutDataContract;

    /// <summary>
    /// One ring-beam (圈梁) layout rule: the beam's size, mark and material, the wall-thickness
    /// range it applies to and the two interval values of the selected rule.
    /// </summary>
    public class QuanLiangRuleData
    {
        public int SelectedRule { get; set; }

        public string Width { get; set; }

        public string Height { get; set; }

        public string BianHao { get; set; }

        public string Material { get; set; }

        /// <summary>
        /// The interval values of the rule, first the one for rule zero, then the one for rule one.
        /// </summary>
        public IList<double> RuleDatas { get; set; }

        public double WallThickMore { get; set; }

        public double WallThickLess { get; set; }

        /// <summary>
        /// The rule's kind, kept as SelectedRule (rule one to three are 1 to 3, the special rule 4).
        /// </summary>
        public WallRuleType WallThickRuleType
        {
            get { return (WallRuleType)SelectedRule; }
            set { SelectedRule = (int)value; }
        }

        /// <summary>
        /// The rule's first value (mm), kept as RuleDatas[0].
        /// </summary>
        public double WallThickParameterOne
        {
            get { return GetRuleData(0); }
            set { SetRuleData(0, value); }
        }

        /// <summary>
        /// The rule's second value (mm), kept as RuleDatas[1].
        /// </summary>
        public double WallThickParameterTwo
        {
            get { return GetRuleData(1); }
            set { SetRuleData(1, value); }
        }

        /// <summary>
        /// What the layout screen says of the rule (the walls it laid out); not saved.
        /// </summary>
        public string Explain { get; set; }

        private double GetRuleData(int index)
        {
            return RuleDatas != null && RuleDatas.Count > index ? RuleDatas[index] : 0.0;
        }

        private void SetRuleData(int index, double value)
        {
            var datas = new List<double>(RuleDatas ?? new List<double>());
            while (datas.Count < 2)
            {
                datas.Add(0.0);
            }
            datas[index] = value;
            RuleDatas = datas;
        }
    }
}
