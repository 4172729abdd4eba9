/*
 * Builds the dialog's rows from the active project's components and returns the wrapped elements
 * to recolour for a chosen row. GetColorSetItems groups component instances by type and makes one
 * row per group, with a description and a computed colour. It also records a description-to-type
 * mapping in a field. GetNeedSetElements later reads that mapping, so ComponentCategory rows
 * resolve only after GetColorSetItems has run on the same instance. Each import gets its own
 * instance, so services do not share the mapping.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.ComponentManager;
using System.Collections.Generic;
using System.Linq;
using BriraLin;
using BriraLin.RAC.UserInterfaces.UI.ElementColorSet.ViewModels;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Modeling.Core.RevitModelTrans.Core;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Windows.Media;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.ElementColorSet.ViewModels
{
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

        [Import]
        public IComponentGroupManager ComponentGroupManager { get; set; }

        private IModelComponentManager ModelComponentManager
        {
            // The component manager of the current project model.
            get { return RevitModelManager.ActiveRevitModel.ModelComponentManager; }
        }

        /// <summary>
        /// The component type of each row (by its description).
        /// </summary>
        private readonly IDictionary<string, ComponentType> _componentTypes = new Dictionary<string, ComponentType>();

        /// <summary>
        /// A row's name: its component class's name.
        /// </summary>
        private string GetDescription(ComponentType componentType)
        {
            // If the group manager has no class for the type, the enum's own text is used instead.
            var componentClass = ComponentGroupManager.GetComponent(componentType);
            return componentClass != null ? componentClass.Name : componentType.ToString();
        }

        /// <summary>
        /// A colour of its own for each component type (hues spread around the colour wheel).
        /// </summary>
        private static Color GetColor(ComponentType componentType)
        {
            // The hue steps 47 degrees per enum value, and the circle is split into six 60-degree
            // sectors. For value 3: 3 * 47 = 141 degrees, so hue is 2.35. Then x = 255 * (1 -
            // |0.35 - 1|) = 89 after truncation, and sector 2 gives RGB (0, 255, 89).
            var hue = ((int)componentType * 47) % 360 / 60.0;
            var x = (byte)(255 * (1 - System.Math.Abs(hue % 2 - 1)));
            // Sectors 0 to 4 have their own case; sector 5, and any value outside 0 to 4, takes
            // the default.
            switch ((int)hue)
            {
                case 0: return Color.FromRgb(255, x, 0);
                case 1: return Color.FromRgb(x, 255, 0);
                case 2: return Color.FromRgb(0, 255, x);
                case 3: return Color.FromRgb(0, x, 255);
                case 4: return Color.FromRgb(x, 0, 255);
                default: return Color.FromRgb(255, 0, x);
            }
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
            // The map is cleared first so it holds only the rows returned by this call; calling
            // again rebuilds it.
            _componentTypes.Clear();
            // One row per component type of the project's components; rooms (space components) are
            // skipped and never shown.
            foreach (var typeGroup in ModelComponentManager.GetAllComponentInstances().GroupBy(i => i.ComponentType).OrderBy(g => (int)g.Key))
            {
                if (typeGroup.Key != ComponentType.FangJian)
                {
                    ColorSetItemViewModel one = new ColorSetItemViewModel();
                    one.Description = GetDescription(typeGroup.Key);
                    // Keyed by display text. If two types share a description, the one grouped
                    // later (the higher enum value) is the one stored.
                    _componentTypes[one.Description] = typeGroup.Key;
                    // Every row starts ticked, so OK recolours all listed categories unless the
                    // user clears some.
                    one.IsSelect = true;
                    one.SetColorType = NeedSetColorType.ComponentCategory;
                    one.Color = GetColor(typeGroup.Key);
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
            // Type elements are filtered out; this list is the result for rows whose set type is
            // not ComponentCategory.
            ICollection<IElement> elements = RevitModelManager.GetCurrentDocElements();
            //过滤掉类型，比如类型名字
            IList<IElement> resultList =
                elements.Where(ele => ele is IElementType == false).ToList(); //  总工的需求，不仅是实例
            // For component type rows the instance list above is discarded and replaced by the
            // elements of that type's components.
            if (elementColorSetVm.SetColorType == NeedSetColorType.ComponentCategory)
            {
                // The indexer throws KeyNotFoundException when the last GetColorSetItems call did
                // not record this description.
                ComponentType componentType = _componentTypes[elementColorSetVm.Description];
                resultList =
                    ModelComponentManager.GetComponentInstances(componentType).Select(
                        com => ModelComponentManager.GetRevitElement(com)).Where(ele => ele != null).ToList();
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
            return new List<IElement>();
        }
    }
}
