namespace BriraLin.RAC.UserInterfaces.UI.Report.Enum
{
    /// <summary>
    /// The quantities a report counts: the components' calculated quantities (实物工程量), or the
    /// quantities of the components' bill and quota methods (清单工程量).
    /// </summary>
    public enum DocModelMode
    {
        实物工程量,
        清单工程量
    }
}
