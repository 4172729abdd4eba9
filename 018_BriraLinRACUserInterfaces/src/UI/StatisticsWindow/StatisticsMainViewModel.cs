using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.CalculateAll;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Utils;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow
{
    /// <summary>
    /// The statistics window's view model: the statistics of the current project's calculated
    /// components (StatisticsHelper), run over the whole project or over the components a caller
    /// hands in, with or without calculating them first through the calculation engine.
    /// </summary>
    public class StatisticsMainViewModel : NotificationObject, IStatisticsMain
    {
        private StatisticsHelper statisticsHelper;

        public StatisticsMainViewModel(Window mainWindow)
        {
            MainWindow = mainWindow;
        }

        public Window MainWindow { get; set; }

        public OglWindow OglWindow { get; set; }

        /// <summary>
        /// The Revit application the statistics were opened from; null once disconnected.
        /// </summary>
        public UIApplication UiApplication { get; private set; }

        public StatisticsHelper StatisticsHelper
        {
            get { return statisticsHelper; }
            private set
            {
                statisticsHelper = value;
                RaisePropertyChanged("StatisticsHelper");
            }
        }

        /// <summary>
        /// Takes the Revit application and runs the statistics of every calculated component of the
        /// current project.
        /// </summary>
        public void UiAppInitialize(UIApplication app)
        {
            UiApplication = app;
            StatisticsHelper = new StatisticsHelper(MefContainer.Container.GetExportedValue<IRevitModelManager>(),
                MefContainer.Container.GetExportedValue<IComponentGroupManager>());
            StatisticsHelper.Statistics(StatisticsHelper.GetCalculatedInstances());
        }

        /// <summary>
        /// Lets go of the Revit application when the window is closed (it is only hidden).
        /// </summary>
        public void DisconnectyIt()
        {
            UiApplication = null;
        }

        public void StatisticsFilterWithoutCalculation(Action showFilterWindowFunc)
        {
            StatisticsHelper.Statistics(StatisticsHelper.GetCalculatedInstances());
            showFilterWindowFunc();
        }

        public void StatisticsPartsWithoutCalculation(List<ModelInstance> host, Action action)
        {
            StatisticsHelper.Statistics(host);
            action();
        }

        public void StatisticsPartsWithCalculation(List<ModelInstance> host, Action action)
        {
            Calculate(host);
            StatisticsHelper.Statistics(host);
            action();
        }

        public void StatisticsFilterWithCalculation(Action showFilterWindowFunc)
        {
            var revitModelManager = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            Calculate(revitModelManager.ActiveRevitModel.ModelComponentManager.GetAllComponentInstances());
            StatisticsHelper.Statistics(StatisticsHelper.GetCalculatedInstances());
            showFilterWindowFunc();
        }

        public void StatisticsTimePlanPartsWithCalculation(List<ModelInstance> host, Action action)
        {
            StatisticsPartsWithCalculation(host, action);
        }

        /// <summary>
        /// The last statistics stay in the helper's collections: they are shown as they are.
        /// </summary>
        public void ViewLastResult(Action action)
        {
            action();
        }

        /// <summary>
        /// Calculates the components through the engine, by component type, as the calculate-all
        /// command does.
        /// </summary>
        private static void Calculate(IEnumerable<ModelInstance> instances)
        {
            IDictionary<ComponentType, IList<ModelInstance>> modelInstances = instances
                .GroupBy(instance => instance.ComponentType)
                .ToDictionary(group => group.Key, group => (IList<ModelInstance>)group.ToList());
            var calculationManager = MefContainer.Container.GetExportedValue<ICalculationManager>();
            new CalculationProgressable(calculationManager, modelInstances, null).DoWork();
        }
    }
}
