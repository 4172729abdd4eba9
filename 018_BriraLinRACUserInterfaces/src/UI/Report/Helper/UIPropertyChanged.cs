namespace BriraLin.RAC.UserInterfaces.Controllers
{
    /// <summary>
    /// Names of the bound properties that report entries raise change notifications for.
    /// </summary>
    public static class UIPropertyChanged
    {
        public const string PROPERTY_NUMBER = "Number";
    }
}
