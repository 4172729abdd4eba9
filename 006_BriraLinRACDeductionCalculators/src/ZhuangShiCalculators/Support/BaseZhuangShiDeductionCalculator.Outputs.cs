using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>The names of the component values the wall-finish deductions read.</summary>
    public static class GlobalVar
    {
        public const string HoleWidth = "HoleWidth";
        public const string HoleHeight = "HoleHeight";
        public const string Id = "Id";
    }

    /// <summary>The names of the finish quantities the deductions write.</summary>
    public static class ZhuangshiArea
    {
        public const string DEDUCT_WALLAREA = "DEDUCT_WALLAREA";
        public const string DEDUCT_WALLINNERSIDEAREA = "DEDUCT_WALLINNERSIDEAREA";
    }

    /// <summary>The names of the finish volumes the deductions write.</summary>
    public static class ZhuangshiQuantity
    {
        public const string DEDUCT_WALLARCFORMWORKVOLUME = "DEDUCT_WALLARCFORMWORKVOLUME";
    }

    /// <summary>Configured names of values (no table is configured here: a name is its id).</summary>
    public static class StringConfigUtil
    {
        public static string TranslateId(string id)
        {
            return id;
        }
    }

    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>Adds the amount to the result's output value of that name.</summary>
        protected void AddOutputValue(InterResult o, string name, double amount)
        {
            var before = o[name] as double?;
            o[name] = (before ?? 0.0) + amount;
        }
    }
}
