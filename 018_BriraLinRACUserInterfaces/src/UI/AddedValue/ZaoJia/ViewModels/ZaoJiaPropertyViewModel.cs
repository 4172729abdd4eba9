using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.GclAddIn;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Property.ZaoJia;
using BriraLin.RAC.UserInterfaces.Common.Utils;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Service;
using Microsoft.Practices.Prism.ViewModel;


namespace BriraLin.RAC.UserInterfaces.UI.AddedValue.ZaoJia.ViewModels
{
    /// <summary>
    /// 造价属性查看器ViewModel
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ZaoJiaPropertyViewModel:NotificationObject
    {
        /// <summary>
        /// 应用程序内置命令管理器
        /// </summary>
        [Import] private IAddInAppManager addInAppManager;
        /// <summary>
        /// 执行情况统计器
        /// </summary>
        [Import(AllowDefault = true)] private IRealWorkSummary realWorkSummary;
        /// <summary>
        /// 当前属性列表
        /// </summary>
        private IList<PropertyViewModel> CurrentPropertyList;

        /// <summary>
        /// The getter and setter hand out and replace the same list reference; ShowZaoJiaProperties
        /// raises its change.
        /// </summary>
        public IList<PropertyViewModel> PropertyList
        {
            get { return CurrentPropertyList; }
            set { CurrentPropertyList = value; }
        }

        private UIApplication applicationUi;
        private readonly SelectionChangedWatcher selectionWatcher;
        private readonly IRevitModelManager rvtmodelManager;
        private readonly IRuleStatisticser statisticser;
        private readonly IRuleStatisticser ybzxNumRuleConverter;


        /// <summary>
        /// 显示多维度属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ShowZaoJiaProperties(object sender, EventArgs e)
        {
            // The selection watcher tells the change as the Revit application.
            applicationUi = sender as UIApplication ?? applicationUi;
            // Only the first model of the active document is used, and a document with no models
            // ends the call with nothing shown.
            var models = rvtmodelManager.GetModelList(applicationUi.ActiveUIDocument.Document);
            if (!models.Any())
                return;
            
            var document = applicationUi.ActiveUIDocument.Document;

            // The component the model maps the first selected element to, and a missing one stops
            // the lookup quietly.
            var instance = applicationUi.ActiveUIDocument.Selection.GetElementIds().Select(document.GetElement).Select(RvtWrapperUtils.WapperElement)
                .Where(element => element != null).Select(models.First().ModelComponentManager.GetModelInstance).FirstOrDefault(i => i != null);
            if (instance == null)
                return;

            // The component's property map holds what the cost program fed back, and a missing
            // map also ends the call without error.
            var methodMap = models.First().ComponentPropertyMgr.GetInstancePropertyMap(instance.Id, true);
            if(methodMap == null)
                return;

            // The cost items fed back for the component, one row each.
            var methodItems = methodMap.GetZaoJiaProperties();
            PropertyList = methodItems.Select(item => (PropertyViewModel)new FeedbackPropertyViewModel(item)).ToList();
            RaisePropertyChanged("PropertyList");

        }


        public void RefreshZaoJiaProperties()
        {
            
        }


        /// <summary>
        /// MEF calls this constructor because of ImportingConstructor, and both dependencies must
        /// arrive non-null or construction fails.
        /// </summary>
        [ImportingConstructor]
        public ZaoJiaPropertyViewModel(SelectionChangedWatcher watcher, IRevitModelManager rvtModelManager)
        {
            if (watcher == null)
                throw new ArgumentNullException("watcher", "程序内部发生错误，不能正确注入依赖！");
            if (rvtModelManager == null)
                throw new ArgumentNullException("revitModelManager", "程序内部发生错误，不能正确注入依赖！");

            selectionWatcher = watcher;
            rvtmodelManager = rvtModelManager;
            selectionWatcher.SelectionChanged += ShowZaoJiaProperties;
            // Both rule statisticsers are built here rather than imported, so each shared view
            // model owns its own pair.
            statisticser=new ZaoJiaStatisticser();
            ybzxNumRuleConverter = new ZaoJiaYbzxRuleConverter();
        }
    }
}
