namespace BriraLin.RAC.Core.Core.RacRule.RuleNameCollection
{
    /// <summary>
    /// The names of the parameters the add-in reads on elements.
    /// </summary>
    public static class ParameterNameCollection
    {
        /// <summary>
        /// Set (true) on the bodies that adjust an opening; they take no part in intersections.
        /// </summary>
        public const string RAC_OPENING_Adjust_Body = "RAC_OPENING_Adjust_Body";
    }
}
