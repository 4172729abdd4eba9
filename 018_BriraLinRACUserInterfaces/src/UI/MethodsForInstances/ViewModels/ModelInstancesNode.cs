/*
 * A tree node grouping several model instances under one shown name, together with a list of type
 * strings and a single type string.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsForInstances.ViewModels
{
    public class ModelInstancesNode : SelectableTreeNode
    {
        private string strModelName;
        private List<ModelInstance> lstModelInstance;
        private List<string> lstSwLx;//图纸类型集合
        private bool blIsLoaded;
        private string swLx;//图纸类型
        public string ModelInstanceName
        {
            get { return strModelName; }
            // Only the name raises a change notification; the lists give no notice when their
            // contents change.
            set { strModelName = value; RaisePropertyChanged("ModelInstanceName"); }
        }

        public List<ModelInstance> ModelInstances
        {
            get
            {
                return lstModelInstance;
            }
        }
        public List<string> Sxlxs
        {
            get
            {
                return lstSwLx;
            }
        }
        public string Sxlx
        {
            get
            {
                return swLx;
            }
        }
        public ModelInstancesNode()
        {
            // Both lists are created here, so ModelInstances and Sxlxs are never null, and as they
            // have no setters callers fill them in place.
            lstModelInstance = new List<ModelInstance>();
            lstSwLx = new List<string>();
        }
    }
}
