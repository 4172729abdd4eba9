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

        /// <summary>
        /// How the save window saves the method (MethodSaveViewModel).
        /// </summary>
        SaveType SaveType { get; }

        /// <summary>
        /// The rule database's templates the method can be saved from; null when there are none.
        /// </summary>
        BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Interfaces.IMethodTemplateProvider StandernTemplateProvider { get; }

        /// <summary>
        /// The project's method templates the method is saved among; null when there is no project.
        /// </summary>
        BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Interfaces.IMethodTemplateProvider StandernMethodTemplateProvider { get; }

        /// <summary>
        /// The items of the method being saved.
        /// </summary>
        BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.ItemDetail.ItemDetailViewModel ItemDetailViewModel { get; }

        /// <summary>
        /// The method picked in the caller.
        /// </summary>
        BriraLin.RAC.Core.DB.MethodOfWork.MethodInfo SelectedMethodInfo { get; }

        /// <summary>
        /// Saves the method as a new template of the project; false when it was not saved.
        /// </summary>
        bool SaveAsNewMethod(BriraLin.RAC.Core.DB.MethodOfWork.MethodInfo method);

        /// <summary>
        /// Whether the bill item of the feature has values to pick its feature value from.
        /// </summary>
        bool CanSelectQdFeatureValue(MethodDataQdFeature feature);

        /// <summary>
        /// A feature row added to / removed from its bill item.
        /// </summary>
        void IncreaseQdFeature(MethodDataQdFeature feature);

        void DecreaseQdFeature(MethodDataQdFeature feature);

        /// <summary>
        /// Registers a feature row under its bill item's id.
        /// </summary>
        void ItemLengthIncrease(MethodDataQdFeature feature, int itemId);

        /// <summary>
        /// The feature rows registered per bill item id, by feature id.
        /// </summary>
        IDictionary<int, IDictionary<string, MethodDataQdFeature>> QdFeatureDictionary { get; }

        /// <summary>
        /// The bill items' features kept per bill item id.
        /// </summary>
        IDictionary<int, IList<BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd.ItemFeature>> QdFeatures { get; }

        System.Type Mode { get; }

        MethodHandlerMethod Method { get; }

        BriraLin.RAC.Core.DB.Property.InterResult GetObjectValue(string name);

        bool ExistNumber(string number, BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem.MethodItemBase item);
    }
}
