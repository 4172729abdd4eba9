using System.Collections.Generic;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces
{
    /// <summary>
    /// Gives per-component context and handles loading and saving method data.
    /// </summary>
    public interface IMethodHandler
    {
        ComponentType ComponentType
        {
            get;
        }

        string Sxlx
        {
            get;
        }

        ComponentDefine ComponentDefine
        {
            get;
        }

        IMethodManager CurrentMethodManager
        {
            get;
        }

        /// <summary>
        /// The Load methods split into current and All variants, for bill and quota outputs.
        /// </summary>
        List<OutputInfo> LoadQdOutputInfos();

        List<OutputInfo> LoadAllQdOutputInfos();

        List<OutputInfo> LoadDeOutputInfos();

        List<OutputInfo> LoadAllDeOutputInfos();

        List<MethodDataBase> LoadMethodDatas();

        void SaveMethodDatas(List<MethodDataBase> methodDatas);

        /// <summary>
        /// This overload saves one template through the given manager.
        /// </summary>
        void SaveMethodDatas(IMethodTemplateManager methodTemplateManager, MethodTemplateBase methodTemplate);

        /// <summary>
        /// This supplies the next id for a new method item. Showing uses a separate id sequence.
        /// </summary>
        int GetNextMethodItemId();

        int GetNextMethodItemShowId();
    }
}
