using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.ViewModels
{
    /// <summary>
    /// The root of the window's layer tree; the layers of the project's models hang under it.
    /// </summary>
    public class LayerDataCreator
    {
        public IList<LayerDataViewModel> CreateLayerItem()
        {
            return new List<LayerDataViewModel> { new LayerDataViewModel { Name = "全部楼层", IsChecked = false } };
        }
    }

    /// <summary>
    /// The names the layer tree gives its nodes.
    /// </summary>
    public static class LayerInfoHelper
    {
        /// <summary>
        /// A model's first layer stands under a node of no known discipline.
        /// </summary>
        public const string UnknownDisciplinary = "未知专业";
    }
}
