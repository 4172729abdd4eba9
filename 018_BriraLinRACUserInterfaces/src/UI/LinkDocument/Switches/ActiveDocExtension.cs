using System.Collections.Generic;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ModelCheckManager;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// What the active document's project says about its linked models.
    /// </summary>
    public static class ActiveDocExtension
    {
        /// <summary>
        /// True when the check rules the linked models' components are checked by are missing:
        /// the software configuration has no model check item.
        /// </summary>
        public static bool isInitBindingCheckSucceed
        {
            get { return MefContainer.Container.GetExportedValue<IModelCheckDataManager>().ModelCheckDatas.Count == 0; }
        }

        /// <summary>
        /// The binding of the project's links.
        /// </summary>
        public static LinkBindingResult ObjectResult
        {
            get
            {
                var model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
                return new LinkBindingResult { LstLinkProviderBindingOptions = model == null || model.AddLinkInstanceIds == null ? new List<string>() : model.AddLinkInstanceIds };
            }
        }
    }

    /// <summary>
    /// The links bound to the project (the link instances that take part in it).
    /// </summary>
    public class LinkBindingResult
    {
        public IList<string> LstLinkProviderBindingOptions { get; set; }
    }
}
