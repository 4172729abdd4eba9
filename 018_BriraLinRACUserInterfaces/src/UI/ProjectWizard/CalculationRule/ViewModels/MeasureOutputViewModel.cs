/*
 * Lists the entries under the active Revit model's main output node so the user can untick the
 * ones that should stop being outputs. MEF supplies the measure item manager and Revit model
 * manager through the constructor, which builds FlexData right away from the model manager.
 * SaveData later walks FlexData and reports each unchecked entry to the measure item manager by
 * its id.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.MeasureManager;
using BriraLin.RAC.Core.Core.RevitModel;
using Microsoft.Practices.Prism.ViewModel;

#endregion

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels
{
    /// <summary>
    /// NonShared gives every import a fresh instance, so the list is rebuilt from the current model
    /// each time.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MeasureOutputViewModel : NotificationObject
    {
        private IMeasureItemManager measureItemManage;
        private IRevitModelManager rmDataManage;
        private IList<MeasureOutputData> flexData;

        /// <summary>
        /// A null argument leaves its field unset. InitData then reads rmDataManage immediately, so
        /// construction needs a non-null Revit model manager to complete.
        /// </summary>
        [ImportingConstructor]
        public MeasureOutputViewModel(IMeasureItemManager measureItemManage, IRevitModelManager rmDataManage)
        {
            if (measureItemManage != null)
            {
                MeasureItemManage = measureItemManage;
            }
            if(rmDataManage != null)
            {
                RMDataManage = rmDataManage;
            }
            InitData();
        }

        public IMeasureItemManager MeasureItemManage
        {
            get { return this.measureItemManage; }
            set { this.measureItemManage = value; }
        }

        public IRevitModelManager RMDataManage
        {
            get { return this.rmDataManage; }
            set {
                this.rmDataManage = value;
            }
        }

        public IList<MeasureOutputData> FlexData
        {
            get { return this.flexData; }
            set { this.flexData = value; }
        }

        private void InitData()
        {
            // Assigned an empty list first, so FlexData is never null even when there is no active
            // model or it has no outputs.
            FlexData = new List<MeasureOutputData>();
            var activeModelData = this.rmDataManage.GetActiveRevitModelData();
            if (activeModelData != null && activeModelData.Outputs != null && activeModelData.Outputs.Nodes.Count > 0)
            {
                foreach(var item in activeModelData.Outputs.Nodes)
                {
                    if (item.Obj != null)
                    {
                        // Only a top-level node whose display name equals this exact literal is
                        // expanded. Its direct children become rows, while deeper levels and other
                        // top-level nodes are ignored; if several nodes match, each one adds its
                        // children.
                        if (item.Obj.DisplayName.Equals("主要输出量"))
                        {
                            foreach (var childNodeInfo in item.Nodes)
                            {
                                if (childNodeInfo.Obj != null)
                                {
                                    MeasureOutputData mod = new MeasureOutputData();
                                    mod.Id = childNodeInfo.Obj.Id;
                                    // Every row starts ticked, so the user only has to untick
                                    // entries.
                                    mod.IsChecked = true;
                                    // Appending an empty string turns a null display name into ""
                                    // so the row never shows null.
                                    mod.OutputName = childNodeInfo.Obj.DisplayName + "";
                                    FlexData.Add(mod);
                                }
                            }
                        }
                    }
                }
            }
            
        }

        public void SaveData()
        {
            if (FlexData != null && FlexData.Count > 0)
            {
                foreach(var item in FlexData)
                {
                    // Only unticked rows are sent, and always with false. Ticked rows are not
                    // written, so SaveData never switches an item back to being an output.
                    if (!item.IsChecked)
                    {
                        this.measureItemManage.ChangeIsOutput(item.Id, item.IsChecked);
                    }
                }
            }
        }

        /// <summary>
        /// One row of the list. Its setters raise no change notifications, so code that changes
        /// IsChecked after binding will not refresh the view.
        /// </summary>
        public class MeasureOutputData : NotificationObject
        {
            private int id;
            private bool isChecked;
            private string outputName;

            public int Id
            {
                get { return this.id; }
                set { this.id = value; }
            }
            public bool IsChecked
            {
                get { return this.isChecked; }
                set { this.isChecked = value; }
            }
            public string OutputName
            {
                get { return this.outputName; }
                set { this.outputName = value; }
            }
        }
    }
}
