namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces
{
    using System.Linq;
    using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
    using BriraLin.RAC.Core.DB.Property;

    public abstract partial class MethodHandlerBase
    {
        /// <summary>
        /// The calculated result of a property (name or code) of the handler's component; a handler over no
        /// single component has none.
        /// </summary>
        public virtual InterResult GetObjectValue(string name)
        {
            return null;
        }

        /// <summary>
        /// Whether another item of the method that holds the item already has the number.
        /// </summary>
        public virtual bool ExistNumber(string number, MethodItemBase item)
        {
            var manager = CurrentMethodManager;
            if (manager == null || item == null)
            {
                return false;
            }
            var method = manager.GetAllMethodInstance(false).FirstOrDefault(m => m.GetAllUsedMethodItems().Contains(item));
            return method != null && method.GetAllUsedMethodItems().Any(i => !ReferenceEquals(i, item) && i.NumberText == number);
        }
    }
}
