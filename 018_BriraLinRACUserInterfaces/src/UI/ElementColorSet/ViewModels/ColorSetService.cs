using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.ComponentManager;
using System.Collections.Generic;
using System.Linq;
using BriraLin;
using BriraLin.RAC.UserInterfaces.UI.ElementColorSet.ViewModels;
using BriraLin.RAC.Core.Core.DataBase;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Modeling.Core.RevitModelTrans.Core;
using BriraLin.RAC.Modeling.RevitModelTrans.ModelComponentsMaps;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.ElementColorSet.ViewModels
{
    /// <summary>
    /// Non-shared, so each importing view model receives its own instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class ColorSetService
    {
        #region 导入导出
        private IRevitDataManager _revitDataManager;
        [Import]
        public IRevitDataManager RevitDataManager
        {
            get { return _revitDataManager; }
            set { _revitDataManager = value; }
        }

        private IRevitModelManager _revitModelManager;
        [Import]
        public IRevitModelManager RevitModelManager
        {
            get { return _revitModelManager; }
            set { _revitModelManager = value; }
        }

        private ICreationApplication _creationApplication;
        [Import]
        public ICreationApplication CreationApplication
        {
            get { return _creationApplication; }
            set { _creationApplication = value; }
        }

        private IModelComponentManager ModelComponentManager
        {
            // Always read from the singleton, not imported.
            get { return RacModelComponentManager.Instance; }
        }
        #endregion

        #region SetBind
        /// <summary>
        /// 获取集合
        /// </summary>
        /// <returns></returns>
        public IList<ColorSetItemViewModel> GetColorSetItems()
        {
            IList<ColorSetItemViewModel> setItemVms = new List<ColorSetItemViewModel>();
            // One row per component container entry; space components are skipped and never shown.
            foreach (ElementComponenet current in ModelComponentManager.AllElementContainer.AllElementComponents)
            {
                if (current.RacComponentFlag != RacComponentFlag.Space)
                {
                    ColorSetItemViewModel one = new ColorSetItemViewModel();
                    one.Description = RacComponentFlagUtil.GetDescription(current.RacComponentFlag);
                    // Every category starts ticked, so OK applies all colours unless the user
                    // clears some.
                    one.IsSelect = true;
                    one.SetColorType = NeedSetColorType.ComponentCategory;
                    one.Color = current.Color;
                    setItemVms.Add(one);
                }
                else
                    continue; // 检查是否有构件纳入空间组成部分，暂且跳过不显示
            }

            return setItemVms;
        }
        #endregion

        /// <summary>
        /// 获取需要设置颜色的构件
        /// </summary>
        /// <returns></returns>
        public IList<IElement> GetNeedSetElements(ColorSetItemViewModel elementColorSetVm)
        {
            ICollection<IElement> elements = CreationApplication.ActiveUIDocument.Document.Elements;
            //过滤掉类型，比如类型名字
            IList<IElement> resultList =
                elements.Where(ele => ele is IElementType == false).ToList(); //  总工的需求，不仅是实例
            // For category rows the instance list above is discarded and replaced by the elements
            // whose component flag matches.
            if (elementColorSetVm.SetColorType == NeedSetColorType.ComponentCategory)
            {
                RacComponentFlag componentFlag =
                    RacComponentFlagUtil.GetComponentFlag(elementColorSetVm.Description);
                resultList =
                    RacModelComponentManager.Instance.AllElementContainer.AllElementComponents.Where(
                        com => com.RacComponentFlag == componentFlag).Select(com => CreationApplication.ActiveUIDocument.Document.GetElementById(com.ComponentId)).ToList();
            }
            return resultList;
        }

        /// <summary>
        /// 根据需要，修改要保存的集合
        /// </summary>
        /// <param name="resultList"></param>
        /// <returns></returns>
        private IList<IElement> NeedModifyList(IList<IElement> resultList)
        {
            IList<IElement> needModify = new List<IElement>();
            return needModify;
        }
    }
}
