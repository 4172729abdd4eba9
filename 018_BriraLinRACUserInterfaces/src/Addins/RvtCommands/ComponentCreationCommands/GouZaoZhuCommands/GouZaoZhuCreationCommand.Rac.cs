using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.Common.Utils;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Views;
using IFamilyInstance = BriraLin.RvtWrapper.Core.DB.IFamilyInstance;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.GouZaoZhuCommands
{
    /// <summary>
    /// The automatic layout of constructional columns (构造柱): the layout window (the project's
    /// size rules, the storey) lays the columns out on the storey's walls; OK makes them, as one
    /// undo step.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class GouZaoZhuCreationCommand : ComponentBaseCreationCommand<GouZaoZhuLayoutInfo>
    {
        private GouZaoZhuLayoutView view;
        private IList<ModelInstance> created = new List<ModelInstance>();

        protected override void CreateProgressable()
        {
            if (_doc == null || _modelComponentManager == null)
            {
                MessageBox.Show("请先打开工程项目，再布置构造柱", "构造柱");
                IsCancelled = true;
                return;
            }
            view = MefContainer.Container.GetExportedValue<GouZaoZhuLayoutView>();
            view.GouZaoZhuLayoutViewModel.InitData(_doc);
            if (view.ShowDialog() != true || !view.GouZaoZhuLayoutViewModel.IsLayout)
            {
                IsCancelled = true;
                return;
            }
            using (var group = new TransactionGroup(_doc, "布置构造柱"))
            {
                group.Start();
                LayoutWithProgressBar((p, t, m) => { });
                group.Assimilate();
            }
            Result = created.Count > 0 ? Autodesk.Revit.UI.Result.Succeeded : Autodesk.Revit.UI.Result.Cancelled;
        }

        public override void AutoLayoutInstances(IList<GouZaoZhuLayoutInfo> roomViewLayoutInfos, Action<int, int, string> progressCallback)
        {
            var service = new GouZaoZhuColumnService(_doc, _revitModelManager.ActiveRevitModel);
            using (var transaction = new Transaction(_doc, "布置构造柱"))
            {
                transaction.Start();
                created = service.Create(roomViewLayoutInfos, progressCallback);
                transaction.Commit();
            }
            if (service.LastError != null)
            {
                MessageBox.Show(service.LastError, "构造柱");
            }
        }

        protected override IFamilyInstance CreateInstance(GouZaoZhuLayoutInfo info)
        {
            ModelInstance column = new GouZaoZhuColumnService(_doc, _revitModelManager.ActiveRevitModel).Create(info);
            return column == null ? null : RvtWrapperUtils.WapperElement(_doc.GetElement(column.RvtId)) as IFamilyInstance;
        }

        public override void LayoutWithProgressBar(Action<int, int, string> progressCallback)
        {
            AutoLayoutInstances(view.GouZaoZhuLayoutViewModel.GouZaoZhuLayoutInfos, progressCallback);
        }

        public override void RaiseIsCancelled()
        {
            IsCancelled = true;
            if (view != null && view.IsVisible)
            {
                view.DialogResult = false;
            }
        }

        /// <summary>The columns are made once; nothing follows the model's later changes.</summary>
        protected override void SetUpdataTrigger()
        {
        }
    }
}
