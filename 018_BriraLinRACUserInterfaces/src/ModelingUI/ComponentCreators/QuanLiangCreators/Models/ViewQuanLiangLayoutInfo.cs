using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Models
{
    /// <summary>
    /// A wall and the ring beams it carries.
    /// </summary>
    public class ViewQuanLiangLayoutInfo
    {
        public ModelInstance Wall { get; set; }

        public IList<ModelInstance> QuanLiangs { get; set; }
    }
}
