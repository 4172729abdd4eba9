namespace BriraLin.RAC.ParameterCalculators
{
    /// <summary>
    /// How a rule's value is handed to the result once it is worked out.
    /// </summary>
    public enum FinishActions
    {
        /// <summary>
        /// The value becomes the result's value.
        /// </summary>
        ScalarActions,
    }
}
