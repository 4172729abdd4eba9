using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.ViewModels
{
    /// <summary>
    /// What a check reads of a Revit element.
    /// </summary>
    public static class HandleParams
    {
        /// <summary>
        /// The layer row (anywhere in the layer tree) of the storey whose level the element stands on;
        /// null when none.
        /// </summary>
        public static LayerDataViewModel GetLayerFromRevit(IElement revitObject, IList<LayerDataViewModel> layers)
        {
            if (revitObject == null || revitObject.LevelId == null || layers == null)
            {
                return null;
            }
            var levelId = revitObject.LevelId.IntegerValue.ToString();
            return layers.SelectMany(Rows).FirstOrDefault(l => l.Layer != null && l.Layer.RvtId == levelId);
        }

        private static IEnumerable<LayerDataViewModel> Rows(BriraLin.RAC.UserInterfaces.Common.CheckableTreeNode node)
        {
            var row = node as LayerDataViewModel;
            var rows = node.Children.SelectMany(Rows);
            return row == null ? rows : new[] { row }.Concat(rows);
        }
    }
}
