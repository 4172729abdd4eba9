using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.Upholders
{
    /// <summary>
    /// What the method screens work in: the bill method book (the active working rule database) and
    /// the project (the current model).
    /// </summary>
    public static class RacGlobalContext
    {
        /// <summary>
        /// The active working rule database as a method book; null when none is loaded.
        /// </summary>
        public static MethodBook CurrentQdMethodBook
        {
            get
            {
                var dbData = IoC.Resolve<ICalDbDataManager>().GetActiveDbData(ModeMap.WORKING);
                return dbData == null ? null : new MethodBook { Id = dbData.Id, Name = dbData.DbName };
            }
        }

        public static IRevitModel ActiveProject
        {
            get { return IoC.Resolve<IRevitModelManager>().CurrentModel; }
        }
    }
}
