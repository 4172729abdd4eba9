namespace BriraLin.RAC.Core.DB.Enum
{
    /// <summary>
    /// The index of the option chosen for a parameter rule, stored as a number; the rule's option
    /// list says what each index means.
    /// </summary>
    public enum SelIndex
    {
        未定义 = -1,
        A = 0,
        B = 1,
        C = 2,
    }
}
