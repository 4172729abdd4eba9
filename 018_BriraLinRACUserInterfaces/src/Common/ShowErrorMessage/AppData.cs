using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage
{
    /// <summary>
    /// The project and user the model check's findings belong to on a results server; this product
    /// keeps its findings in the project file, so there is no server project (id 0) and no account.
    /// </summary>
    public static class AppData
    {
        public static int projectId
        {
            get { return 0; }
        }

        public static AppUser appUser
        {
            get { return AppUser.None; }
        }
    }

    /// <summary>
    /// A user of the results server.
    /// </summary>
    public sealed class AppUser
    {
        public static readonly AppUser None = new AppUser();

        public string Account { get; private set; }
    }

    /// <summary>
    /// The services the findings are kept with.
    /// </summary>
    public static class AppViewModel
    {
        private static readonly CheckResultService uiService = new CheckResultService();

        public static CheckResultService UIService
        {
            get { return uiService; }
        }
    }

    /// <summary>
    /// The model check's findings of the current project (its check results).
    /// </summary>
    public sealed class CheckResultService
    {
        /// <summary>
        /// Marks the project's findings of the check item on the element as ignored or not.
        /// </summary>
        public void SetCheckResultIgnore(int projectId, string code, IElement element, bool ignore, string account)
        {
            var results = Results();
            if (results == null || element == null)
            {
                return;
            }
            foreach (var result in results.CheckResultDatas.Where(r => r.CheckItemCode == code && r.ErrorEleUniqueId == element.UniqueId))
            {
                result.IsIgnored = ignore;
            }
        }

        /// <summary>
        /// Drops the project's findings on the element.
        /// </summary>
        public void RemoveCheckResult(int projectId, IElement element, string account)
        {
            var results = Results();
            if (results == null || element == null)
            {
                return;
            }
            foreach (var result in results.CheckResultDatas.Where(r => r.ErrorEleUniqueId == element.UniqueId).ToList())
            {
                results.CheckResultDatas.Remove(result);
            }
        }

        private static Core.Core.ModelCheckManager.ICheckResultDataManager Results()
        {
            var container = MefContainer.Container;
            var model = container == null ? null : container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            return model == null ? null : model.CheckResultDataManager;
        }
    }
}
