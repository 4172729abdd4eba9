namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls
{
    /// <summary>
    /// The state of a quota row's quantity expression.
    /// </summary>
    public enum NumericExpressionState
    {
        None,
        Add,
    }
}
