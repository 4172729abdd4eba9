using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Decorations
{
    /// <summary>
    /// The kinds of finish the decoration commands make.
    /// </summary>
    public enum ModelComponentType
    {
        DiMian,
        WuMian,
        QiangMian,
        QiangQun,
        QiTaMian,
        TianPeng,
        TiJiao,
        // 装饰: the finishes a column's face can carry.
        ZhuangShi,
    }

    /// <summary>
    /// The component types of each kind of finish.
    /// </summary>
    public static class TypeService
    {
        public static IList<ComponentType> GetAnComponentTypes(ModelComponentType kind)
        {
            switch (kind)
            {
                case ModelComponentType.DiMian: return new List<ComponentType> { ComponentType.DiMian };
                case ModelComponentType.WuMian: return new List<ComponentType> { ComponentType.WuMian };
                case ModelComponentType.QiangMian: return new List<ComponentType> { ComponentType.QiangMian };
                case ModelComponentType.QiangQun: return new List<ComponentType> { ComponentType.QiangQun };
                case ModelComponentType.QiTaMian: return new List<ComponentType> { ComponentType.QiTaMian };
                case ModelComponentType.TianPeng: return new List<ComponentType> { ComponentType.TianPeng };
                case ModelComponentType.ZhuangShi: return new List<ComponentType> { ComponentType.QiangMian, ComponentType.QiangQun, ComponentType.QiTaMian, ComponentType.TiJiao };
                default: return new List<ComponentType> { ComponentType.TiJiao };
            }
        }
    }

    /// <summary>
    /// The component type of each finish command.
    /// </summary>
    public static class TypeResource
    {
        public static ComponentType WuMian
        {
            get { return ComponentType.WuMian; }
        }
    }

    public static class DecorationSelectionExtensions
    {
        /// <summary>
        /// The component of the element selected when the command started (the part the finish
        /// lies on); null when nothing selected is a component of the active project.
        /// </summary>
        public static ModelInstance GetSelectedWuPart(this UIApplication application)
        {
            var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            IRevitModel model = manager == null ? null : manager.ActiveRevitModel;
            if (model == null || application.ActiveUIDocument == null)
            {
                return null;
            }
            Document document = application.ActiveUIDocument.Document;
            foreach (ElementId id in application.ActiveUIDocument.Selection.GetElementIds())
            {
                Element element = document.GetElement(id);
                ModelInstance part = element == null ? null
                    : model.ModelComponentManager.GetModelInstances(element.UniqueId).Concat(model.ModelComponentManager.GetModelInstances(id.IntegerValue.ToString())).FirstOrDefault();
                if (part != null)
                {
                    return part;
                }
            }
            return null;
        }
    }
}
