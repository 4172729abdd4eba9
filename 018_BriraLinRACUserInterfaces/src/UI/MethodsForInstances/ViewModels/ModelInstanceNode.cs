/*
 * A tree node for one model instance, holding the instance and a type string given at
 * construction; both are read-only, while the shown name can change with notification.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsForInstances.ViewModels
{
    public class ModelInstanceNode : SelectableTreeNode
    {
        string strInstanceName;
        ModelInstance modelInstance;
        string swLx;//图纸类型

        public string ModelInstanceName
        {
            get { return strInstanceName; }
            set { strInstanceName = value; RaisePropertyChanged("ModelInstanceName"); }
        }

        public ModelInstance ModelInstance
        {
            get
            {
                return modelInstance;
            }
        }
        public string Sxlx
        {
            get
            {
                return swLx;
            }
        }
        public ModelInstanceNode(ModelInstance modelInstance, string sxlx)
        {
            this.modelInstance = modelInstance;
            this.swLx = sxlx;
            // The name is copied once from DisplayValue, so later changes to the instance do not
            // reach the node.
            this.strInstanceName = modelInstance.DisplayValue;
        }
    }
}
