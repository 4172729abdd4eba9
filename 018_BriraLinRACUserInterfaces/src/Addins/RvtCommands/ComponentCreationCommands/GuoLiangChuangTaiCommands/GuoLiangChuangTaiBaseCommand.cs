/*
 * Drives an interactive Revit layout command for lintel and sill components whose concrete type a
 * subclass supplies through LayoutComponentType. CreateProgressable builds the view model and
 * shows the layout dialog modally, and the dialog's result sets IsCancelled. LayoutWithProgressBar
 * then fetches layout infos from the base class and places one family instance per entry. Each
 * placed instance and its host wall's reference go into base-class lists, and progress is reported
 * through the supplied callback. The view field is shared state, so RaiseIsCancelled relies on
 * CreateProgressable having shown the dialog first.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.ViewModels;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.Views;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.Collections.Generic;
using System.Linq;
namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.GuoLiangChuangTaiCommands
{
    public abstract partial class GuoLiangChuangTaiBaseCommand : ComponentBaseCreationCommand<ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.Models.GuoLiangChuangTaiLayoutInfo>
    {
        private string transactionName;
        /// <summary>
        /// Set in CreateProgressable and read again by RaiseIsCancelled, so the dialog must be
        /// created before cancellation is checked.
        /// </summary>
        private GuoLiangChuangTaiLayoutView view;

        protected abstract ComponentType LayoutComponentType { get; }

        protected override void CreateProgressable()
        {
            // The layout mode is derived from this command's menu name, so subclasses registered
            // under different names get different modes.
            var vm = new GuoLiangChuangTaiLayoutViewModel(LayoutComponentType)
            {
                Mode = ModeHelper.GetLayoutMode((this as IMenuLoaderItem).GetName()),
                AutoSelect = true,
                AutoCreate = true,
                AutoCloseView = true
            };


            view = new GuoLiangChuangTaiLayoutView(vm);
            Global.SetOwnerToCurrentProcess(view);
            view.Title = "国梁穿墙孔洞布置器";
            SetCommonLayoutViewParameters();
            view.ShowDialog();
            // DialogResult is a nullable bool, so a dialog closed without a result (null) is
            // treated as cancelled, just like false.
            IsCancelled = !view.DialogResult ?? true;
        }

        private string ComponentName
        {
            get
            {
                // Only GuoLiang and YaDing yield a name; any other type returns an empty string,
                // which leaves the dialog title without a suffix.
                switch (LayoutComponentType)
                {
                    case ComponentType.GuoLiang:
                        return "过梁";
                    case ComponentType.YaDing:
                        return "窗台";
                    default:
                        return string.Empty;
                }
            }
        }

        private void SetCommonLayoutViewParameters()
        {
            if (!string.IsNullOrEmpty(ComponentName))
            {
                // Appends the component name between backslashes, preceded by two dashes.
                view.Title += string.Format("--\\{0}\\", ComponentName);
            }
        }

        public override void LayoutWithProgressBar(Action<int, int, string> action)
        {
            var layoutInfoList = GetLayoutInfoList();
            AutoLayoutInstances(layoutInfoList, action);
        }

        public override void AutoLayoutInstances(IList<ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.Models.GuoLiangChuangTaiLayoutInfo> layoutInfoList, Action<int, int, string> action)
        {
            // Each entry produces exactly one instance, and the host wall's reference is recorded
            // at the same index as that instance.
            for (int i = 0; i < layoutInfoList.Count; i++)
            {
                var layoutInfo = layoutInfoList[i];
                var instance = CreateInstance(layoutInfo);
                layoutedInstanceList.Add(instance);
                selectedReferenceList.Add(new Reference(layoutInfo.Wall.GetUnderlyingObject() as Element));
                RecordLastCreatedTransactionName(GetLastTransactionName());
                // Percent is taken before the current step counts as done, so four entries report
                // 0, 25, 50 and 75.
                var percent = Convert.ToInt32((double)i / layoutInfoList.Count * 100);
                action(layoutInfoList.Count, percent, "开始布置构件");
            }
        }

        protected override IFamilyInstance CreateInstance(ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.Models.GuoLiangChuangTaiLayoutInfo layoutInfo)
        {
            // First throws if no loaded symbol matches the selected component's name.
            var symbol = FamilySymbolList.First(p => p.IsEqualName(layoutInfo.SelectComponent.Name));
            // The offset from the wall curve's point to the intersection is crossed with the axis
            // vector, then the flipped EndWidth is added; the instance sits at the intersection
            // moved by that sum.
            var normalVector = layoutInfo.IntersectPoint.SubtractPoints(layoutInfo.Wall.GetCurve().ObjectPoint()).Cross(Vector.Create.XYZAxis());
            var direction = normalVector.Add(layoutInfo.EndWidth.FlipDirection());
            var newPoint = layoutInfo.IntersectPoint.Add(direction);
            return document.NewFamilyInstance(newPoint, symbol, StructuralType.NonStructural).ToFamilyInstance();
        }

        private void PerformWithAllLayoutInfos(Action<int, int, string> action)
        {
            var layoutInfoList = GetLayoutInfoList();
            layoutInfoList.ForEach((layoutInfo, count, index) =>
            {
                var instanceList = CreatInstanceByLayout(layoutInfo.Wall);
                instanceList.ForEach((ifamilyInstance, i) =>
                {
                    layoutedInstanceList.Add(ifamilyInstance);
                    selectedReferenceList.Add(new Reference(layoutInfo.Wall.GetUnderlyingObject() as Element));
                    RecordLastCreatedTransactionName(ifamilyInstance.Name);
                });
                index++;
                // Progress here is computed after index is incremented, so the first of four walls
                // reports 25.
                var percent = (int)((double)index / count * 100);
                action(count, percent, "开始布置构件");
            });
        }



        private IList<IFamilyInstance> CreatInstanceByLayout(IWall wall)
        {
            return new List<IFamilyInstance>();
        }

        public override void RaiseIsCancelled()
        {
            // When cancelled, the whole transaction group is rolled back through the base helper
            // that runs the action inside a sub-transaction.
            IsCancelled = !view.DialogResult ?? true;
            if (IsCancelled == true)
            {
                Action action = () => transGroup.RollBack();
                ExecuteByOptGroupWithinSubTransaction(action);
                return;
            }
        }

        protected override void SetUpdataTrigger()
        {
            // Only wall data of type BFT_Wall_Commen is registered as an update trigger.
            TriggerUpdataDatas = GetTriggerDatas(new[] { ComponentType.BFT_Wall_Commen });
        }
    }
}
