/*
 * Opens a window listing a group's components from inside a Revit external event handler. The
 * constructor stores the group, a selected displayer instance, a list of displayer instances and
 * the pane view model. When Revit calls Execute, the handler builds a
 * CombinationComponentShowWindow from these values, passes in the list and the selection, and
 * shows the window as a dialog. Once the dialog returns, it clears those window properties. The
 * stored values are read back through private properties over the backing fields.
 */
using System;
using System.Collections.Generic;

using Autodesk.Revit.UI;

using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.UI.PropertyChecked.Models;
using BriraLin.RAC.UserInterfaces.UI.PropertyChecked.ViewModels;



namespace BriraLin.RAC.UserInterfaces.UI.PropertyChecked.ExternalEvents
{
    /// <summary>
    /// Implementing IExternalEventHandler means Revit, not the caller, decides when Execute runs.
    /// </summary>
    public class GroupComponentViewShowEvent : IExternalEventHandler
    {
        IRevitModelManager _revitModelManager;

        GroupInstance _groupInstance;
        DisplayerInstance _displayerInstance;

        IList<DisplayerInstance> _mixedInstances; 
        
        PropertyCheckedPaneViewModel _propertyCheckedPaneViewModel;

        /// <summary>
        /// Only stores references. Nothing is shown until the external event is raised and Revit
        /// calls Execute, so the window gets the objects passed here as they are at that time.
        /// </summary>
        public GroupComponentViewShowEvent(GroupInstance groupInstance, DisplayerInstance displayerInstance, IList<DisplayerInstance> mixedinstance, PropertyCheckedPaneViewModel propertyCheckpendViewModel)
        {
            this.GroupInstance = groupInstance;
            this.DisplayerInstance = displayerInstance;
            this.MixedInstances = mixedinstance;
            this.PropertyCheckedPaneViewModel = propertyCheckpendViewModel;

        }

        /// <summary>
        /// Revit calls this when the external event is raised. The UIApplication argument is not
        /// used.
        /// </summary>
        public void Execute(UIApplication app)
        {

            CombinationComponentShowWindow groupView = null;

           // The lambda captures the variable groupView, not its current null value, so it sees
           // the window assigned before the action runs.
           var action = new Action(()=> {

                // The list and the selection are set on the window before the dialog opens, so it
                // starts with them.
                groupView.IncomingDisplayerInstances = MixedInstances;

                groupView.SelectedInstance = DisplayerInstance;

                if (groupView != null)
                {
                    groupView.SelectedInstance = DisplayerInstance;


                    groupView.ShowDialog();


                    // After the dialog returns, the incoming list, the selection and the checked
                    // instances are set to null, so the window keeps no references to them.
                    groupView.IncomingDisplayerInstances = null;

                    groupView.SelectedInstance = null;

                    groupView.CheckedInstances = null;

                    return;

                }
            }
            );

            // The window is built after the action is defined but before it is called. It receives
            // the model manager, the group and the pane view model, while the list and the
            // selection are set inside the action.
            groupView = new CombinationComponentShowWindow(RevitModelManager, GroupInstance, PropertyCheckedPaneViewModel);

            // The action runs on the Revit thread that created the window, so Execute returns to
            // Revit after the dialog closes.
            action();

        }

        /// <summary>
        /// Returns the class's full name as a fixed string, which Revit uses to identify the
        /// handler.
        /// </summary>
        public string GetName()
        {
            return "BriraLin.RAC.UserInterfaces.UI.PropertyChecked.ExternalEvents.GroupComponentViewShowEvent";
        }

        private void OnActionCompleted(IAsyncResult asyncResult, Action action, CombinationComponentShowWindow groupView)
        {
            action.EndInvoke(asyncResult);
        }


        /// <summary>
        /// Each private property here wraps its backing field with a plain get and set and adds no
        /// checks.
        /// </summary>
        private IRevitModelManager RevitModelManager
        {
            get
            {
                return this._revitModelManager;
            }

            set
            {
                this._revitModelManager = value;
            }
        }


        private GroupInstance GroupInstance
        {
            get
            {
                return this._groupInstance;
            }

            set
            {
                this._groupInstance = value;
            }
        }

        private DisplayerInstance DisplayerInstance
        {
            get
            {
                return this._displayerInstance;
            }

            set
            {
                this._displayerInstance = value;
            }
        }

        private IList<DisplayerInstance> MixedInstances
        {
            get
            {
                return this._mixedInstances;
            }

            set
            {
                this._mixedInstances = value;
            }
        }

        private PropertyCheckedPaneViewModel PropertyCheckedPaneViewModel
        {
            get
            {
                return this._propertyCheckedPaneViewModel;
            }

            set
            {
                this._propertyCheckedPaneViewModel = value;
            }
        }

    }
}
