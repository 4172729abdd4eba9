using System.Collections.Generic;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.ItemDetail
{
    /// <summary>
    /// An item of a method being saved, with the templates it carries.
    /// </summary>
    public class PieceItemViewModel
    {
        public UnitProjectType UnitProjectType { get; set; }

        /// <summary>
        /// The templates the item carries; null when it carries none.
        /// </summary>
        public IList<MethodTemplateBase> Templates { get; set; }
    }
}
