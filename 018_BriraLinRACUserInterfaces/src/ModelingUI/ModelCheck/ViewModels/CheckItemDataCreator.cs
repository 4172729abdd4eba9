using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.Core.ModelCheckManager;
using BriraLin.RAC.Modeling.Core.ModelCheck.Core;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.ViewModels
{
    /// <summary>
    /// The check rows of the window: one per check item of the software configuration (the model
    /// check data), its code naming the rule it runs.
    /// </summary>
    public class CheckItemDataCreator
    {
        /// <summary>
        /// The group of each rule that has a handler of its own; other codes are form checks.
        /// </summary>
        private static readonly IDictionary<string, string> Modules = new Dictionary<string, string>
        {
            { NameRuleValue.WallThickness, CheckItemDataModuleValue.ComponentInfoCheck },
            { NameRuleValue.WallArea, CheckItemDataModuleValue.ComponentInfoCheck },
            { NameRuleValue.WallHeight, CheckItemDataModuleValue.ComponentInfoCheck },
            { NameRuleValue.BeamMinSpan, CheckItemDataModuleValue.ComponentInfoCheck },
            { NameRuleValue.BeamMaxSpan, CheckItemDataModuleValue.ComponentInfoCheck },
            { NameRuleValue.MaxARBNetArea, CheckItemDataModuleValue.MaxARBNetAreaCheck },
            { NameRuleValue.MinSlabWidth, CheckItemDataModuleValue.MinSlabSizeCheck },
            { NameRuleValue.MinSlabHeight, CheckItemDataModuleValue.MinSlabSizeCheck },
            { NameRuleValue.BalconyFlatRequirement, CheckItemDataModuleValue.DecorativeComponentGeometryCheck },
            { NameRuleValue.AlcoveFlatRequirement, CheckItemDataModuleValue.DecorativeComponentGeometryCheck }
        };

        /// <summary>
        /// Items of this category run over the project's whole data set.
        /// </summary>
        public const string DataCategory = "数据";

        private readonly IModelCheckDataManager _modelCheckDataManager;

        /// <summary>
        /// Rows of the model check data the add-in's container holds.
        /// </summary>
        public CheckItemDataCreator()
            : this(BriraLin.Framework.MefContainer.Container.GetExportedValue<IModelCheckDataManager>())
        {
        }

        public CheckItemDataCreator(IModelCheckDataManager modelCheckDataManager)
        {
            _modelCheckDataManager = modelCheckDataManager;
        }

        public IList<CheckItemDataViewModel> CreateCheckItems()
        {
            return _modelCheckDataManager.ModelCheckDatas.Select(data =>
            {
                string module;
                return new CheckItemDataViewModel
                {
                    CheckItem = data.CheckItem,
                    Code = data.Code,
                    Category = data.Category,
                    Description = data.Description,
                    Accuracy = data.Accuracy.ToString(CultureInfo.CurrentCulture),
                    IsReadOnly = data.IsReadOnly,
                    AccuracyExplanation = data.AccuracyExplanation,
                    IsChecked = data.IsChecked,
                    IsShow = data.Enable,
                    Name = data.Code,
                    Pharse = data.Category == DataCategory ? CheckItemDataPharseValue.DataCollect : CheckItemDataPharseValue.Space,
                    Module = Modules.TryGetValue(data.Code, out module) ? module : CheckItemDataModuleValue.AutoFormCheck
                };
            }).ToList();
        }
    }
}
