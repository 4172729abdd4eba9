using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Ids;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Services
{
    public partial class DataProvider
    {
        /// <summary>
        /// The stored values of a define's attribute in the current project: for the bill method's id attribute the
        /// ids of the items of the project's bill methods; no other attribute is stored by this product (empty).
        /// </summary>
        public List<DataOptionAttrs> List_DataOptionAttrs(string defineId, string attrId)
        {
            var result = new List<DataOptionAttrs>();
            if (defineId != ComponentDefineId.Define_QdMethod || attrId != ComponentDefineId.Attr_Symc_QdMethodId
                || revitModelManager.CurrentModel == null)
                return result;
            foreach (var method in Methods.GetAllMethodInstance(true).Concat(Methods.GetAllMethodInstance(false)))
                result.AddRange(method.GetAllUsedMethodItems().Select(i => new DataOptionAttrs { Value = i.Id.ToString() }));
            return result;
        }
    }
}
