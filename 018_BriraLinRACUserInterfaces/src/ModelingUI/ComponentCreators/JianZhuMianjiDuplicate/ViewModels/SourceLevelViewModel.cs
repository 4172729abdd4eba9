/*
 * Describes one source level for area duplication: the wrapped Layer, a copy flag and the area
 * info view models found on that level. IsCopy and SourceBuildingAreaInfos raise no change
 * notification, so bindings are not told when either is replaced.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiDuplicate.ViewModels
{
    public partial class SourceLevelViewModel : NotificationObject
    {
        private bool _isCopy;
        private List<BuildingAreaInfoViewModel> _sourceBuildingAreaInfos;

        public string LayerName
        {
            get { return this.Layer.LayerName; }
        }

        public bool IsCopy
        {
            get
            {
                return _isCopy;
            }

            set
            {
                _isCopy = value;
            }
        }

        public List<BuildingAreaInfoViewModel> SourceBuildingAreaInfos
        {
            get { return _sourceBuildingAreaInfos; }
            set { _sourceBuildingAreaInfos = value; }
        }

   

        public Layer Layer { get; private set; }

        public SourceLevelViewModel(Layer level)
        {
            this.Layer = level;
            // Starting with an empty list lets callers add items without first checking for null.
            this.SourceBuildingAreaInfos = new List<BuildingAreaInfoViewModel>();
        }

        /// <summary>
        /// This constructor leaves Layer null, so reading LayerName afterwards throws.
        /// </summary>
        public SourceLevelViewModel()
        {
            this.SourceBuildingAreaInfos = new List<BuildingAreaInfoViewModel>();
        }
    }
}
