namespace BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem
{
    /// <summary>
    /// A bill method item kept by its code, whose feature rows may be added, copied and deleted when
    /// IsCommandEnable is set.
    /// </summary>
    public class MethodItemCodeBase : MethodItemQd
    {
        public bool IsCommandEnable { get; set; }
    }
}
