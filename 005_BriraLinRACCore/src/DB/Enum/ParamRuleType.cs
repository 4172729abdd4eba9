namespace BriraLin.RAC.Core.DB.Enum
{
    /// <summary>
    /// Whether a value of a parameter rule is fixed (Yes) or may be set (No).
    /// </summary>
    public enum ParamRuleType
    {
        No = 0,
        Yes = 1
    }
}
