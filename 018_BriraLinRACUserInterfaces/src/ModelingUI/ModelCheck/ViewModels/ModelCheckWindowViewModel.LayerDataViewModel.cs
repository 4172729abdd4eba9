/*
 * Tree row for one storey in the model check window, built on CheckableTreeNode: LayerId and Level
 * notify listeners when set, while Layer holds the project layer without notification.
 */
using System;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.ViewModels
{
    public class LayerDataViewModel : CheckableTreeNode
    {
        Guid _layerId;
        double _level;

        /// <summary>
        /// Set apart from Layer; nothing here keeps the id and the layer in agreement.
        /// </summary>
        public Guid LayerId
        {
            get { return _layerId; }
            set { _layerId = value; RaisePropertyChanged("LayerId"); }
        }

        public double Level
        {
            get { return _level; }
            set { _level = value; RaisePropertyChanged("Level"); }
        }

        /// <summary>
        /// The storey (project layer) of the row.
        /// </summary>
        public Layer Layer { get; set; }

        public LayerDataViewModel():base()
        {

        }

    }
}
