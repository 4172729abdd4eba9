/*
 * Handles a Revit external event. The caller sets Code and SelectedComponents, and then Execute
 * runs. Execute looks up its services from the Revit application and dispatches on Code; for
 * "UpdateMass" with a non-empty selection, it passes the selection to Update.
 */
using System.Linq;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.UserInterfaces.UI.PropertyChecked.ExternalEvents
{
    public class ModelUpdateEvent : IExternalEventHandler
    {
        /// <summary>
        /// Action key that Execute switches on; it is read only when Execute runs.
        /// </summary>
        private string code;
        private IList<ModelInstance> selectedComponents;
        private IRevitModelManager _revitModelManager;
        private ICreationApplication _creator;
        private IComponentGroupManager _componentGroupManager;
        private IFeetUtils _feetutils;

        #region External Event Handling methods

        public void Execute(UIApplication application)
        {
            // Services are looked up again on every Execute call, overwriting whatever the fields
            // held before.
            _revitModelManager = application.Application.GetInstanceOf(name: typeof (IRevitModelManager)) as IRevitModelManager;
            // Unlike the other lookups, a failed cast here throws, because the result is
            // dereferenced at once to call NewCreationAppImpl.
            _creator =
                (application.Application.GetInstanceOf(name: typeof (ICreationApplication)) as ICreationApplication).NewCreationAppImpl();
            _componentGroupManager =
                application.Application.GetInstanceOf(name: typeof (IComponentGroupManager)) as IComponentGroupManager;
            _feetutils = application.Application.GetInstanceOf(name: typeof (IFeetUtils)) as IFeetUtils;

            // The match is exact and case-sensitive; any other value, including null, falls to
            // default and nothing happens.
            switch (Code)
            {
                case "UpdateMass":
                    // A null or empty selection skips Update, so it only ever receives at least
                    // one instance.
                    if (SelectedComponents != null && SelectedComponents.Any())
                    {
                        Update(SelectedComponents);
                    }

                    break;
                
                default:
                    break;
            }
        }

        /// <summary>
        /// 获取当前外部事件
        /// </summary>
        public string GetName()
        {
            // Fixed name reported to Revit to identify this handler.
            return "ModelUpdateEvent";
        }

        #endregion

        /// <summary>
        /// 创建空间构件
        /// </summary>
        private void Update(IEnumerable<ModelInstance> instances)
        {
        }

        public string Code
        {
            get { return (code); }
            set { (code) = value; }
        }

        /// <summary>
        /// Instances for Execute to hand to Update; assign before Execute runs.
        /// </summary>
        public IList<ModelInstance> SelectedComponents
        {
            get { return (selectedComponents); }
            set { (selectedComponents) = value; }
        }

        /// <summary>
        /// Private wrappers over the service fields that Execute fills.
        /// </summary>
        private IRevitModelManager RevitModelManager
        {
            get { return (_revitModelManager); }
            set { (_revitModelManager) = value; }
        }

        private ICreationApplication Creator
        {
            get { return (_creator); }
            set { (_creator) = value; }
        }

        private IComponentGroupManager ComponentGroupManager
        {
            get { return (_componentGroupManager); }
            set { (_componentGroupManager) = value; }
        }

        private IFeetUtils FeetUtils
        {
            get { return (_feetutils); }
            set { (_feetutils) = value; }
        }
    }
}
