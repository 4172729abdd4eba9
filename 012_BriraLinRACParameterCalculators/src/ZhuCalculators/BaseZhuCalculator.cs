namespace BriraLin.RAC.ParameterCalculators.ZhuCalculators
{
    /// <summary>
    /// 柱参数计算器基类: the column rules are the classification rules of the base.
    /// </summary>
    public abstract partial class BaseZhuCalculator : BaseParameterCalculator
    {
    }
}
