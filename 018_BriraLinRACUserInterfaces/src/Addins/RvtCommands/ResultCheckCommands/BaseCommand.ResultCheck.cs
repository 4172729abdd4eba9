using System.Collections.Generic;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.UserInterfaces.UI.ListOfComponent.Models;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands
{
    public abstract partial class BaseCommand
    {
        /// <summary>
        /// The calculated quantities of the define's components in the current model.
        /// </summary>
        protected IList<ElemStaticInfo> GetElemStaticInfos(ComponentDefine define)
        {
            return ElemStaticInfo.Of(define, MefContainer.Container.GetExportedValue<IRevitModelManager>().CurrentModel);
        }
    }
}
