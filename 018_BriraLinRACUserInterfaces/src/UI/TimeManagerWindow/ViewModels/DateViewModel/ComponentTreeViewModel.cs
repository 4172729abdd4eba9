/*
 * Tree node that adds a model instance and a numeric level to the checkable node; instance leaves
 * carry the instance, and layer roots carry the level used for sorting.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.Common;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel
{
    public class ComponentTreeViewModel : CheckableTreeNode
    {
        private ModelInstance _modelInstance;
        private double _level;

        public ModelInstance ComponentInstance
        {
            get { return _modelInstance; }
            set { _modelInstance = value; }
        }

        public double Level
        {
            get { return _level; }
            set { _level = value; }
        }
    }
}
