namespace BriraLin.RAC.UserInterfaces.Controllers
{
    /// <summary>
    /// Names of the ordering properties of the cost report entries.
    /// </summary>
    public static class CostBuilderHelper
    {
        public const string OrderInfo = "OrderInfo";
    }
}
