namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>
        /// The separator between a finish's name and the code of its part.
        /// </summary>
        protected const string ms_Prefix = "_";
    }
}
