namespace BriraLin.RAC.Core.AutoLayoutDatas
{
    using System.Collections.Generic;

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
    }
}
