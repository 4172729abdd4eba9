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
        // The options the assembled-decoration calculators choose for an element: not calculated;
        // counted by the closing strip (收口条, JXZD7); the ceiling's over-height deduction; a
        // length along the perimeter, a specified length of it, a length by dimensions; a window
        // tie.
        NoCalculate = -2,
        JXZD7 = 3,
        CeilingGgspSp = 4,
        PerimeterLength = 5,
        ASpecifiedLengthOfPerimeter = 6,
        LengthDimensions = 7,
        WindowTie = 8,
    }
}
