/*
 * Describes a group of target layers, compared by their joined names. Two models are equal when
 * their comma-joined layer names match. IsToBeReplaced plays no part in this.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using System.Collections;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.Models
{
    public partial class TargetLayerModel
    {
        public string LayerName
        {
            // For layers named "A" and "B" this gives "A,B"; the order of the list matters.
            get { return string.Join(",", TargetLayers.Select(p => p.Name)); }
        }

        public IList<Layer> TargetLayers { get; set; }
        public bool IsToBeReplaced { get; set; }

        public override bool Equals(object obj)
        {
            var layer = obj as TargetLayerModel;
            if (layer == null)
            {
                return false;
            }
            return this.LayerName == layer.LayerName;
        }

        public override int GetHashCode()
        {
            // Hashes the same joined name that Equals compares, so equal models hash alike.
            var layerName = this.LayerName;
            return layerName == null ? 0 : layerName.GetHashCode();
        }
    }
}
