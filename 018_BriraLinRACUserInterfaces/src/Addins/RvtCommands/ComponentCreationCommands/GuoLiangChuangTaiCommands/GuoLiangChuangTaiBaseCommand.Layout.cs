using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.Models;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.GuoLiangChuangTaiCommands
{
    /// <summary>
    /// What the lintel and sill commands lay out with: the layouts of their screen, the model's
    /// beam types, the instances made and the walls they were made on, the transaction group of
    /// the layout and the component types whose changes it follows.
    /// </summary>
    public abstract partial class GuoLiangChuangTaiBaseCommand
    {
        private readonly IList<IFamilyInstance> layoutedInstanceList = new List<IFamilyInstance>();
        private readonly IList<Reference> selectedReferenceList = new List<Reference>();
        private string lastCreatedTransactionName;
        private TransactionGroup transGroup;

        /// <summary>
        /// The component types whose changes make the layout follow.
        /// </summary>
        protected IList<ComponentType> TriggerUpdataDatas { get; set; }

        /// <summary>
        /// The host document as the wrappers read it.
        /// </summary>
        private IDocument document
        {
            get { return doc == null ? null : new BriraLin.RvtWrapper.DB.Document(doc); }
        }

        /// <summary>
        /// The beam types of the model the layouts are made as.
        /// </summary>
        private IList<IFamilySymbol> FamilySymbolList
        {
            get
            {
                return doc == null ? new List<IFamilySymbol>()
                    : new FilteredElementCollector(doc).OfCategory(Autodesk.Revit.DB.BuiltInCategory.OST_StructuralFraming).WhereElementIsElementType().ToElements()
                        .Select(BriraLin.RAC.UserInterfaces.Common.Utils.RvtWrapperUtils.WapperElement).OfType<IFamilySymbol>().ToList();
            }
        }

        /// <summary>
        /// The layouts the screen made.
        /// </summary>
        private List<GuoLiangChuangTaiLayoutInfo> GetLayoutInfoList()
        {
            return view == null || view.LayoutViewModel == null || view.LayoutViewModel.GuoLiangChuangTaiLayoutInfos == null
                ? new List<GuoLiangChuangTaiLayoutInfo>() : view.LayoutViewModel.GuoLiangChuangTaiLayoutInfos;
        }

        private void RecordLastCreatedTransactionName(string name)
        {
            lastCreatedTransactionName = name;
        }

        /// <summary>
        /// The name of the transaction the layout is made in.
        /// </summary>
        private string GetLastTransactionName()
        {
            return lastCreatedTransactionName ?? "布置" + ComponentName;
        }

        /// <summary>
        /// Runs the action on the layout's transaction group when it is open.
        /// </summary>
        private void ExecuteByOptGroupWithinSubTransaction(Action action)
        {
            if (transGroup != null && transGroup.HasStarted() && !transGroup.HasEnded())
            {
                action();
            }
        }

        private static IList<ComponentType> GetTriggerDatas(IEnumerable<ComponentType> types)
        {
            return types.ToList();
        }
    }

    /// <summary>
    /// The layout mode a command's name asks for (手动: manual setting; else by openings).
    /// </summary>
    public static class ModeHelper
    {
        public static LayoutMode GetLayoutMode(string commandName)
        {
            return commandName != null && commandName.Contains("手动") ? LayoutMode.ManualSetting : LayoutMode.LayoutByOpening;
        }
    }

    /// <summary>
    /// The windows of the commands.
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// Makes the host's main window the owner of the window.
        /// </summary>
        public static void SetOwnerToCurrentProcess(System.Windows.Window window)
        {
            new System.Windows.Interop.WindowInteropHelper(window).Owner = RvtUtils.MainWindowHandle;
        }
    }

    /// <summary>
    /// Points, vectors, curves and instances of the lintel and sill layouts.
    /// </summary>
    public static class GuoLiangChuangTaiExtensions
    {
        public static bool IsEqualName(this IFamilySymbol symbol, string name)
        {
            return symbol != null && symbol.Name == name;
        }

        public static BriraLin.RvtWrapper.Core.DB.XYZ SubtractPoints(this BriraLin.RvtWrapper.Core.DB.XYZ point, BriraLin.RvtWrapper.Core.DB.XYZ other)
        {
            return point.Subtract(other);
        }

        public static BriraLin.RvtWrapper.Core.DB.XYZ Cross(this BriraLin.RvtWrapper.Core.DB.XYZ vector, BriraLin.RvtWrapper.Core.DB.XYZ other)
        {
            return vector.CrossProduct(other);
        }

        public static BriraLin.RvtWrapper.Core.DB.XYZ FlipDirection(this BriraLin.RvtWrapper.Core.DB.XYZ vector)
        {
            return vector.Negate();
        }

        public static ICurve GetCurve(this IWall wall)
        {
            var location = wall.Location as ILocationCurve;
            return location == null ? null : location.Curve;
        }

        /// <summary>
        /// The point the curve starts at.
        /// </summary>
        public static BriraLin.RvtWrapper.Core.DB.XYZ ObjectPoint(this ICurve curve)
        {
            return curve.GetEndPoint(0);
        }

        /// <summary>
        /// The host element behind the wrapper.
        /// </summary>
        public static object GetUnderlyingObject(this IElement element)
        {
            var wrapper = element as BriraLin.RvtWrapper.DB.Element;
            return wrapper == null ? null : wrapper.RvtElement;
        }

        /// <summary>
        /// A new non-hosted instance of the symbol at the point.
        /// </summary>
        public static IFamilyInstance NewFamilyInstance(this IDocument document, BriraLin.RvtWrapper.Core.DB.XYZ point, IFamilySymbol symbol, Autodesk.Revit.DB.Structure.StructuralType structuralType)
        {
            return document.Create.NewFamilyInstance(point, symbol, (BriraLin.RvtWrapper.Core.DB.Structure.StructuralType)(int)structuralType);
        }

        public static IFamilyInstance ToFamilyInstance(this IFamilyInstance instance)
        {
            return instance;
        }

        /// <summary>
        /// Runs the action on each item with the count of items and the item's index.
        /// </summary>
        public static void ForEach<T>(this IList<T> items, Action<T, int, int> action)
        {
            for (int i = 0; i < items.Count; i++)
            {
                action(items[i], items.Count, i);
            }
        }

        /// <summary>
        /// Runs the action on each item with its index.
        /// </summary>
        public static void ForEach<T>(this IList<T> items, Action<T, int> action)
        {
            for (int i = 0; i < items.Count; i++)
            {
                action(items[i], i);
            }
        }
    }

    /// <summary>
    /// The unit vectors of the model.
    /// </summary>
    public static class Vector
    {
        public static VectorFactory Create
        {
            get { return new VectorFactory(); }
        }
    }

    public class VectorFactory
    {
        /// <summary>
        /// The z axis.
        /// </summary>
        public BriraLin.RvtWrapper.Core.DB.XYZ XYZAxis()
        {
            return BriraLin.RvtWrapper.Core.DB.XYZ.BasisZ;
        }
    }
}
