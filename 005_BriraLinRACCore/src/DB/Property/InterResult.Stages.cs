namespace BriraLin.RAC.Core.DB.Property
{
    public partial class InterResult
    {
        /// <summary>What was deducted before this calculation.</summary>
        public decimal AlreadyDeducted
        {
            get { return Stage("AlreadyDeducted"); }
            set { this["AlreadyDeducted"] = value; }
        }

        /// <summary>What is deducted before the item's own deductions.</summary>
        public decimal PreDeduction
        {
            get { return Stage("PreDeduction"); }
            set { this["PreDeduction"] = value; }
        }

        /// <summary>What is deducted after them.</summary>
        public decimal EndDeduction
        {
            get { return Stage("EndDeduction"); }
            set { this["EndDeduction"] = value; }
        }

        /// <summary>The final quantity: the result's value.</summary>
        public decimal Final
        {
            get { return (decimal)Value; }
            set { Value = (double)value; }
        }

        private decimal Stage(string name)
        {
            return this[name] as decimal? ?? 0M;
        }
    }
}
