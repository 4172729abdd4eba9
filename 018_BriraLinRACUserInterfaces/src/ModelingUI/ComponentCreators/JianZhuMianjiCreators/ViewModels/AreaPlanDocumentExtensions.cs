using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.Common.Utils;
using BriraLin.RvtWrapper.Core.DB;
using RevitDB = Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiCreators.ViewModels
{
    /// <summary>
    /// Finds the add-in's services: an export of the add-in's container, else the active project's
    /// manager of that type (its layers, components ...).
    /// </summary>
    public static class MefLoader
    {
        public static T Resolve<T>() where T : class
        {
            T exported = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<T>();
            if (exported != null)
            {
                return exported;
            }
            IRevitModelManager manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            IRevitModel model = manager == null ? null : manager.ActiveRevitModel;
            if (model == null)
            {
                return null;
            }
            PropertyInfo property = typeof(IRevitModel).GetProperties().FirstOrDefault(p => p.PropertyType == typeof(T));
            return property == null ? null : property.GetValue(model, null) as T;
        }
    }

    /// <summary>
    /// Levels, area schemes, area plans and transactions of a document, for the area-plan and
    /// area-copy windows.
    /// </summary>
    public static class AreaPlanDocumentExtensions
    {
        /// <summary>
        /// The scheme of gross building areas: the first scheme of the host (建筑面积 when there is
        /// one of that name).
        /// </summary>
        public static bool IsGrossedAreaScheme(this IAreaScheme scheme)
        {
            var host = Host(scheme) as RevitDB.AreaScheme;
            return host != null && (host.IsGrossBuildingArea || scheme.Name.Contains("建筑面积"));
        }

        public static IEnumerable<ILevel> GetLevels(this IDocument document)
        {
            return Elements(document, RevitDB.BuiltInCategory.OST_Levels).OfType<ILevel>().OrderBy(l => l.Elevation).ToList();
        }

        /// <summary>
        /// The id of the level (its element id).
        /// </summary>
        public static string BcId(this ILevel level)
        {
            return level.Id.IntegerValue.ToString();
        }

        /// <summary>
        /// Whether the layer is a storey of the model (it has a level).
        /// </summary>
        public static bool IsHSLayer(this Layer layer)
        {
            return !string.IsNullOrEmpty(layer.RvtId);
        }

        /// <summary>
        /// The id of the layer's level.
        /// </summary>
        public static string BcRefLevelId(this Layer layer)
        {
            return layer.RvtId;
        }

        public static IAreaScheme GetAreaSchemeByName(this IDocument document, string name)
        {
            return Elements(document, RevitDB.BuiltInCategory.OST_AreaSchemes).OfType<IAreaScheme>().FirstOrDefault(s => s.Name == name);
        }

        /// <summary>
        /// The document's gross building area scheme, else its first scheme; null without any.
        /// </summary>
        public static IAreaScheme GetDefaultAreaScheme(this IDocument document)
        {
            var schemes = Elements(document, RevitDB.BuiltInCategory.OST_AreaSchemes).OfType<IAreaScheme>().ToList();
            return schemes.FirstOrDefault(IsGrossedAreaScheme) ?? schemes.FirstOrDefault();
        }

        /// <summary>
        /// A new area scheme of that name, copied from one the document has (the host makes area
        /// schemes only that way); throws when the document has none to copy.
        /// </summary>
        public static IAreaScheme CreateAreaScheme(this IDocument document, string name)
        {
            RevitDB.Document host = Host(document);
            var model = new RevitDB.FilteredElementCollector(host).OfCategory(RevitDB.BuiltInCategory.OST_AreaSchemes).FirstElement();
            if (model == null)
            {
                throw new InvalidOperationException("模型中没有面积方案, 无法创建面积方案" + name + ".");
            }
            RevitDB.ElementId copyId = RevitDB.ElementTransformUtils.CopyElement(host, model.Id, RevitDB.XYZ.Zero).First();
            RevitDB.Element copy = host.GetElement(copyId);
            copy.Name = name;
            return RvtWrapperUtils.WapperElement(copy) as IAreaScheme;
        }

        /// <summary>
        /// A new area plan of the level in the scheme, named so.
        /// </summary>
        public static IViewPlan NewAreaPlanView(this IDocument document, ILevel level, ViewType viewType, string name, IAreaScheme scheme)
        {
            RevitDB.ViewPlan plan = RevitDB.ViewPlan.CreateAreaPlan(Host(document), Host(scheme).Id, Host(level).Id);
            plan.Name = name;
            return RvtWrapperUtils.WapperElement(plan) as IViewPlan;
        }

        /// <summary>
        /// A transaction of the document, started.
        /// </summary>
        public static RevitDB.Transaction UsingTransaction(this IDocument document, string name)
        {
            var transaction = new RevitDB.Transaction(Host(document), name);
            transaction.Start();
            return transaction;
        }

        private static IEnumerable<IElement> Elements(IDocument document, RevitDB.BuiltInCategory category)
        {
            RevitDB.Document host = Host(document);
            return new RevitDB.FilteredElementCollector(host).OfCategory(category).WhereElementIsNotElementType().ToElements()
                .Select(RvtWrapperUtils.WapperElement).ToList();
        }

        private static RevitDB.Document Host(IDocument document)
        {
            return ((BriraLin.RvtWrapper.DB.Document)document).RvtDocument;
        }

        private static RevitDB.Element Host(IElement element)
        {
            return ((BriraLin.RvtWrapper.DB.Element)element).RvtElement;
        }
    }
}

namespace BriraLin.RAC.Core.Core.RevitModel
{
    using System.Collections.Generic;
    using System.Linq;
    using BriraLin.RAC.UserInterfaces.Common.Utils;
    using BriraLin.RvtWrapper.Core.DB;
    using RevitDB = Autodesk.Revit.DB;

    /// <summary>
    /// The views and area schemes of the active document, as the area windows list them.
    /// </summary>
    public static class AreaWindowsModelManagerExtensions
    {
        public static IEnumerable<IViewPlan> GetAllViewPlans(this IRevitModelManager manager)
        {
            return Of(manager, typeof(RevitDB.ViewPlan)).OfType<IViewPlan>().ToList();
        }

        public static IEnumerable<IAreaScheme> GetAllAreaSchemes(this IRevitModelManager manager)
        {
            RevitDB.Document host = Host(manager);
            return host == null ? new List<IAreaScheme>()
                : new RevitDB.FilteredElementCollector(host).OfCategory(RevitDB.BuiltInCategory.OST_AreaSchemes).ToElements()
                    .Select(RvtWrapperUtils.WapperElement).OfType<IAreaScheme>().ToList();
        }

        private static IEnumerable<IElement> Of(IRevitModelManager manager, System.Type type)
        {
            RevitDB.Document host = Host(manager);
            return host == null ? new List<IElement>()
                : new RevitDB.FilteredElementCollector(host).OfClass(type).ToElements().Select(RvtWrapperUtils.WapperElement).ToList();
        }

        private static RevitDB.Document Host(IRevitModelManager manager)
        {
            var document = manager.Document as BriraLin.RvtWrapper.DB.Document;
            return document == null ? null : document.RvtDocument;
        }
    }
}
