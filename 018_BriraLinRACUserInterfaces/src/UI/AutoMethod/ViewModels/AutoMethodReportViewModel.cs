using System;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ExternalEvents;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.AutoMethod.ViewModels
{
    /// <summary>
    /// 套做法报告: the components the last automatic method run gave no method (the model's failed
    /// instances of its bill and quota methods), one row each: name, id, component type, layer and the
    /// method kind no template of its type fitted. A double-clicked row's component is selected and shown
    /// in Revit.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AutoMethodReportViewModel : NotificationObject
    {
        private readonly IRevitModelManager revitModelManager;
        private readonly IComponentGroupManager componentGroupManager;
        private ComponentShowEvent showEvent;
        private ExternalEvent showExternalEvent;
        private Autodesk.Revit.DB.Document document;
        private DataTable failedInstances;

        [ImportingConstructor]
        public AutoMethodReportViewModel(IRevitModelManager revitModelManager, IComponentGroupManager componentGroupManager)
        {
            this.revitModelManager = revitModelManager;
            this.componentGroupManager = componentGroupManager;
            FailedInstances = CreateTable();
        }

        /// <summary>
        /// The rows of the failed components; the second column is the component's id.
        /// </summary>
        public DataTable FailedInstances
        {
            get { return failedInstances; }
            private set
            {
                failedInstances = value;
                RaisePropertyChanged("FailedInstances");
            }
        }

        /// <summary>
        /// Fills the report from the current model; the event that shows a component is made here, in
        /// Revit's context.
        /// </summary>
        public void Initialize(UIApplication uiApplication)
        {
            if (uiApplication != null && uiApplication.ActiveUIDocument != null)
            {
                document = uiApplication.ActiveUIDocument.Document;
                showEvent = new ComponentShowEvent();
                showExternalEvent = ExternalEvent.Create(showEvent);
            }
            Refresh();
        }

        /// <summary>
        /// Reads the failed components of the model's bill and quota methods again.
        /// </summary>
        public void Refresh()
        {
            var table = CreateTable();
            var model = revitModelManager.ActiveRevitModel;
            if (model != null)
            {
                AddRows(table, model, model.QdMethodManager.FailedInstances.OfType<ModelInstance>(), "清单做法");
                AddRows(table, model, model.DeMethodManager.FailedInstances.OfType<ModelInstance>(), "定额做法");
            }
            FailedInstances = table;
        }

        /// <summary>
        /// Selects and shows the component of the row in Revit (through the external event, as the
        /// double-click comes from a worker task).
        /// </summary>
        public void FailedInstanceDoubleClicked(bool isShow, Guid id)
        {
            var model = revitModelManager.ActiveRevitModel;
            if (!isShow || model == null || showEvent == null)
            {
                return;
            }
            var instance = model.ModelComponentManager.GetAllComponentInstances().FirstOrDefault(i => i.Guid == id);
            if (instance == null)
            {
                return;
            }
            showEvent.Document = document;
            showEvent.CustomObject = instance;
            showEvent.ActiveView = document.ActiveView;
            showExternalEvent.Raise();
        }

        /// <summary>
        /// The window closes: the event that shows components is let go.
        /// </summary>
        public void FormClosing()
        {
            if (showExternalEvent != null)
            {
                showExternalEvent.Dispose();
                showExternalEvent = null;
            }
            showEvent = null;
        }

        private void AddRows(DataTable table, IRevitModel model, System.Collections.Generic.IEnumerable<ModelInstance> instances, string methodKind)
        {
            foreach (var instance in instances)
            {
                var componentClass = componentGroupManager.GetComponent(instance.ComponentType);
                var layer = instance.ComponentDef == null ? null : model.ProjLayerMgr.GetLayer(instance.ComponentDef.LayerId);
                table.Rows.Add(instance.Name, instance.Guid, componentClass == null ? instance.ComponentType.ToString() : componentClass.Name,
                    layer == null ? string.Empty : layer.Name, methodKind);
            }
        }

        private static DataTable CreateTable()
        {
            var table = new DataTable("FailedInstances");
            table.Columns.Add("构件名称", typeof(string));
            table.Columns.Add("构件Id", typeof(Guid));
            table.Columns.Add("构件类型", typeof(string));
            table.Columns.Add("楼层", typeof(string));
            table.Columns.Add("未套做法", typeof(string));
            return table;
        }
    }
}
