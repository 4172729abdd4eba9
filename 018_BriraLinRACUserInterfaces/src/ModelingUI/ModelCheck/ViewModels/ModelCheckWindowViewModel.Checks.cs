using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Modeling.Core.ModelCheck.Core;
using BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.ViewModels
{
    /// <summary>
    /// The other half of the model check window's view model: the check handlers (each runs the
    /// rule the checker factory gives for its check item over the components of the ticked layers
    /// and types), the result filter, the progress and the check command.
    /// </summary>
    public partial class ModelCheckWindowViewModel
    {
        private bool _isEnabled = true;
        private int _progressValue;
        private string _progressText;

        /// <summary>
        /// The components the space checks run over (StoreIrregularComponent).
        /// </summary>
        private IList<ModelInstance> _checkedComponents = new List<ModelInstance>();

        /// <summary>
        /// The check item each kept finding came from.
        /// </summary>
        private readonly Dictionary<IrregularInformation, CheckItemDataViewModel> _findingItems = new Dictionary<IrregularInformation, CheckItemDataViewModel>();

        /// <summary>
        /// Names of the component defines the check offers no row for: defines without components.
        /// </summary>
        public ICollection<string> IgnoreTypesCollection { get; } = new HashSet<string>();

        /// <summary>
        /// The window can run: Revit has an active document and the project model is open.
        /// </summary>
        public bool IsValidObject
        {
            get { return UiApplication != null && UiApplication.ActiveUIDocument != null && RevitModelManager.ActiveRevitModel != null; }
        }

        /// <summary>
        /// Progress of the running check, 0 to 100.
        /// </summary>
        public int ProgressValue
        {
            get { return _progressValue; }
            set { _progressValue = value; RaisePropertyChanged(() => ProgressValue); }
        }

        /// <summary>
        /// What the running check is at.
        /// </summary>
        public string ProgressText
        {
            get { return _progressText; }
            set { _progressText = value; RaisePropertyChanged(() => ProgressText); }
        }

        /// <summary>
        /// Ticks every check item (a rule row's sub-rules follow its tick).
        /// </summary>
        private void SelectAll(IEnumerable<CheckItemDataViewModel> checkItems)
        {
            foreach (var item in checkItems) item.IsChecked = true;
        }

        /// <summary>
        /// Unticks every check item.
        /// </summary>
        private void ClearAll(IEnumerable<CheckItemDataViewModel> checkItems)
        {
            foreach (var item in checkItems) item.IsChecked = false;
        }

        /// <summary>
        /// Flips each check item's tick.
        /// </summary>
        private void ReverseSelect(IEnumerable<CheckItemDataViewModel> checkItems)
        {
            foreach (var item in checkItems) item.IsChecked = !item.IsChecked;
        }

        /// <summary>
        /// A define name the check rows take: a named define.
        /// </summary>
        private static bool IsConform(string name)
        {
            return !string.IsNullOrEmpty(name);
        }

        /// <summary>
        /// Keeps the define → components relationship of the project model for the checks, and
        /// drops the rows of defines without components (they are ignored).
        /// </summary>
        private void StoreIgnoreTypeAndRelationShip()
        {
            var components = RevitModelManager.ActiveRevitModel.ModelComponentManager;
            HandleLayerTypeCollection.StoreRelationShip(components);
            foreach (var define in components.GetAllComponentDefines().Where(d => components.GetComponentInstances(d).Count == 0))
            {
                IgnoreTypesCollection.Add(define.Name);
            }
            ComponentTypes = ComponentTypes.Where(t => !IgnoreTypesCollection.Contains(t.Name)).ToList();
        }

        /// <summary>
        /// Runs the ticked check items over the ticked layers and types, then hands the findings to
        /// the error message service (it keeps them as the project's check results and shows them).
        /// </summary>
        private void CheckAll()
        {
            _findingItems.Clear();
            ProgressBarCanceled = false;
            LoopCheckedData(ComponentTypes, CheckItems, LayerDatas);
            var layers = RevitModelManager.ActiveRevitModel.ProjLayerMgr;
            var messages = new List<ErrorMessage>();
            foreach (var irregular in IrregularComponents)
            {
                var item = _findingItems[irregular];
                var others = (irregular.OtherComponents ?? new List<ModelInstance>()).Select(o => o.Element).Where(e => e != null).ToList();
                var message = GetErrorMessage(irregular.ModelInstance.Element, irregular, layers.GetLayer(irregular.ModelInstance.ComponentDefine.LayerId),
                    others, item.CheckItem, irregular.Message);
                message.ErrorLittleType = item.Code;
                messages.Add(message);
            }
            ShowErrorMessageService.ShowErrorMessagesByModelCheck(messages, UiApplication);
            DialogResult = true;
        }

        /// <summary>
        /// One component checked: index of count, on its layer.
        /// </summary>
        private void ProgressBarSetValue(int count, ModelInstance component, IElement element, LayerDataViewModel layer, int index)
        {
            ProgressValue = count == 0 ? 100 : index * 100 / count;
            ProgressText = (layer != null ? layer.Name + " " : string.Empty) + (element != null ? element.Name : component.Name);
        }

        private void ProgressBarFinish()
        {
            ProgressValue = 100;
            ProgressText = string.Empty;
        }

        /// <summary>
        /// Stores the components the space checks run over: those of the ticked layers and types.
        /// </summary>
        private void StoreIrregularComponent(Action<int, int, ModelInstance, IElement, LayerDataViewModel> progress)
        {
            _checkedComponents = GetAllModelComponents();
        }

        /// <summary>
        /// Keeps the findings of a ticked item that are not found already.
        /// </summary>
        private void ResultFilter(CheckItemDataViewModel checkItem, List<IrregularInformation> result, IList<IrregularInformation> found)
        {
            if (checkItem.IsChecked != true) return;
            foreach (var irregular in found.Except(result, new Models.CheckResultsDistinct()).ToList())
            {
                _findingItems[irregular] = checkItem;
                result.Add(irregular);
            }
        }

        /// <summary>
        /// The item's rule over the given components, progress reported per component with its layer.
        /// An unticked item finds nothing (its results are filtered out).
        /// </summary>
        private IList<IrregularInformation> RunCheck(string code, IList<ModelInstance> components, IList<LayerDataViewModel> layerList,
            CheckItemDataViewModel operatorItem, Action<int, int, ModelInstance, IElement, LayerDataViewModel> progress)
        {
            if (operatorItem.IsChecked != true) return new List<IrregularInformation>();
            return HandleLayerTypeCollection.Check(ModelCheckerFactory, code, operatorItem, components,
                (index, count, instance) =>
                {
                    if (progress != null) progress(index, count, instance, instance.Element, HandleParams.GetLayerFromRevit(instance.Element, layerList));
                });
        }

        private IList<IrregularInformation> RunSpaceCheck(string code, IList<LayerDataViewModel> layerList, CheckItemDataViewModel operatorItem,
            Action<int, int, ModelInstance, IElement, LayerDataViewModel> progress)
        {
            return RunCheck(code, _checkedComponents, layerList, operatorItem, progress);
        }

        private IList<IrregularInformation> HandleWallArea(IList<LayerDataViewModel> layerList, CheckItemDataViewModel operatorItem, Action<int, int, ModelInstance, IElement, LayerDataViewModel> progress)
        {
            return RunSpaceCheck(NameRuleValue.WallArea, layerList, operatorItem, progress);
        }

        private IList<IrregularInformation> HandleWallHeight(IList<LayerDataViewModel> layerList, CheckItemDataViewModel operatorItem, Action<int, int, ModelInstance, IElement, LayerDataViewModel> progress)
        {
            return RunSpaceCheck(NameRuleValue.WallHeight, layerList, operatorItem, progress);
        }

        private IList<IrregularInformation> HandleBeamSpanMinTestAlgorithm(IList<LayerDataViewModel> layerList, CheckItemDataViewModel operatorItem, Action<int, int, ModelInstance, IElement, LayerDataViewModel> progress)
        {
            return RunSpaceCheck(NameRuleValue.BeamMinSpan, layerList, operatorItem, progress);
        }

        private IList<IrregularInformation> HandleBeamSpanMaxTestAlgorithm(IList<LayerDataViewModel> layerList, CheckItemDataViewModel operatorItem, Action<int, int, ModelInstance, IElement, LayerDataViewModel> progress)
        {
            return RunSpaceCheck(NameRuleValue.BeamMaxSpan, layerList, operatorItem, progress);
        }

        private IList<IrregularInformation> HandleMaxARBNetArea(IList<LayerDataViewModel> layerList, CheckItemDataViewModel operatorItem, Action<int, int, ModelInstance, IElement, LayerDataViewModel> progress)
        {
            return RunSpaceCheck(NameRuleValue.MaxARBNetArea, layerList, operatorItem, progress);
        }

        private IList<IrregularInformation> HandleMinSlabWidth(IList<LayerDataViewModel> layerList, CheckItemDataViewModel operatorItem, Action<int, int, ModelInstance, IElement, LayerDataViewModel> progress)
        {
            return RunSpaceCheck(NameRuleValue.MinSlabWidth, layerList, operatorItem, progress);
        }

        private IList<IrregularInformation> HandleMinSlabHeight(IList<LayerDataViewModel> layerList, CheckItemDataViewModel operatorItem, Action<int, int, ModelInstance, IElement, LayerDataViewModel> progress)
        {
            return RunSpaceCheck(NameRuleValue.MinSlabHeight, layerList, operatorItem, progress);
        }

        private IList<IrregularInformation> HandleBalconyGeometryTest(IList<LayerDataViewModel> layerList, CheckItemDataViewModel operatorItem)
        {
            return RunSpaceCheck(NameRuleValue.BalconyFlatRequirement, layerList, operatorItem, null);
        }

        private IList<IrregularInformation> HandleAlcoveGeometryTest(IList<LayerDataViewModel> layerList, CheckItemDataViewModel operatorItem)
        {
            return RunSpaceCheck(NameRuleValue.AlcoveFlatRequirement, layerList, operatorItem, null);
        }

        /// <summary>
        /// The form checks: the rule of the item's own code over the components of the ticked
        /// layers and types (the overlap of components, and any rule without a handler of its own).
        /// </summary>
        private IList<IrregularInformation> HandleAutoFormCheckProcess(IList<LayerDataViewModel> layerList, CheckItemDataViewModel operatorItem, Action<int, int, ModelInstance, IElement, LayerDataViewModel> progress)
        {
            return RunSpaceCheck(operatorItem.Name, layerList, operatorItem, progress);
        }

        /// <summary>
        /// The data-set checks: the rule of the item's own code over every component of the project.
        /// </summary>
        private IList<IrregularInformation> HandleDataSetCollectCheck(CheckItemDataViewModel checkItem, Action<int, int, ModelInstance, IElement, LayerDataViewModel> progress)
        {
            var components = RevitModelManager.ActiveRevitModel.ModelComponentManager.GetAllComponentInstances();
            return RunCheck(checkItem.Name, components, LayerDatas, checkItem, progress);
        }
    }
}
