namespace BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem
{
    /// <summary>
    /// An item of an instance method, copied from an item of the defined method.
    /// </summary>
    public class MethodItemIn : MethodItemDe
    {
    }
}
