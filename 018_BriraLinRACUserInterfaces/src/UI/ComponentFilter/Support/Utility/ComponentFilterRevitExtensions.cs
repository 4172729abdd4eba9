using System;
using System.Collections.Generic;
using System.Windows;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using ElementId = Autodesk.Revit.DB.ElementId;
using RevitBuiltInParameter = Autodesk.Revit.DB.BuiltInParameter;
using WrapperBuiltInParameter = BriraLin.RvtWrapper.Core.DB.BuiltInParameter;

namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// What the component filter asks of Revit, the project model and its instances.
    /// </summary>
    public static class ComponentFilterRevitExtensions
    {
        /// <summary>
        /// Whether the active view is a cloud view: this product opens none.
        /// </summary>
        public static bool IsCloudView(this UIApplication uiApp)
        {
            return false;
        }

        /// <summary>
        /// Empties the stores the filter hands its found elements on in.
        /// </summary>
        public static void ClearTransferData(this UIApplication uiApp)
        {
            ModelTransferElement.ModelTransferDB.Elements.Clear();
            ModelTransferElement.LevelTransferDB.Elements.Clear();
        }

        public static FilterLevelDocument CheckDocument(this UIApplication uiApp)
        {
            return new FilterLevelDocument();
        }

        /// <summary>
        /// Outlines a level's found components in colour. This product draws no level outlines, so
        /// none is outlined.
        /// </summary>
        public static void SetColorOutLineByLevel(this UIApplication uiApp, IList<ModelInstance> elements, out IList<IBasicGraphicElement> outList,
            UIApplication application, LevelType type, string name, float size, string price, double weight, IList<ModelInstance> groupElements, int offset)
        {
            outList = new List<IBasicGraphicElement>();
        }

        /// <summary>
        /// The component manager of the active model; null without a model.
        /// </summary>
        public static IModelComponentManager GetDeepCopyComponentManager(this IRevitModelManager manager)
        {
            return manager.ActiveRevitModel == null ? null : manager.ActiveRevitModel.ModelComponentManager;
        }

        /// <summary>
        /// The data summary window of the transferred elements: this product has none.
        /// </summary>
        public static Window GetDataSummaryView(this IRevitModelManager manager)
        {
            return null;
        }

        public static ComponentTypeInfo GetComponentType(this IComponentGroupManager manager, ComponentClass componentClass)
        {
            return new ComponentTypeInfo(componentClass.TypeId, componentClass.Name);
        }

        public static ComponentTypeInfo GetComponentType(this IComponentGroupManager manager, ComponentType type)
        {
            var componentClass = manager.GetComponent(type);
            return new ComponentTypeInfo(type, componentClass == null ? type.ToString() : componentClass.Name);
        }

        /// <summary>
        /// The Revit id of the instance's element (invalid without one).
        /// </summary>
        public static ElementId ToElementId(this ModelInstance instance)
        {
            return instance.Instance == null ? ElementId.InvalidElementId : new ElementId(instance.Instance.Id.IntegerValue);
        }

        /// <summary>
        /// The value of the instance element's built-in parameter (as displayed, else its text); null
        /// without it.
        /// </summary>
        public static object GetParameterValue(this ModelInstance instance, RevitBuiltInParameter parameter)
        {
            var p = instance.Instance == null ? null : instance.Instance.get_Parameter((WrapperBuiltInParameter)(int)parameter);
            return p == null || !p.HasValue ? null : p.AsValueString() ?? p.AsString();
        }

        /// <summary>
        /// The value of the instance element's parameter of the given name; null when it has none.
        /// </summary>
        public static object GetParameterValue(this ModelInstance instance, string name)
        {
            var text = instance.GetParameter(name).StringValue;
            return string.IsNullOrEmpty(text) ? null : text;
        }
    }
}
