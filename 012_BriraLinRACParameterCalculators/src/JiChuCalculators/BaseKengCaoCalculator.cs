namespace BriraLin.RAC.ParameterCalculators.JiChuCalculators
{
    /// <summary>
    /// 坑槽参数计算器基类: the trench rules are the classification rules of the base (calcType1).
    /// </summary>
    public abstract class BaseKengCaoCalculator : BaseParameterCalculator
    {
    }
}
