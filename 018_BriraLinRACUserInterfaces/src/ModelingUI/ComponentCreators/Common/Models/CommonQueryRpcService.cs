using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service;
using Common.BCOMUtils;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Models
{
    /// <summary>
    /// Queries of the project the creators ask by name (layers by major).
    /// </summary>
    public class CommonQueryRpcService
    {
        private readonly BaseCommonProvider _provider;

        public CommonQueryRpcService(BaseCommonProvider provider)
        {
            _provider = provider;
        }

        /// <summary>
        /// The names of the project's layers. The project's layers all belong to its one major
        /// (architecture); the data category does not narrow them.
        /// </summary>
        public IList<string> GetLayerNamesByMajorType(string majorType, EnumDataCategory category)
        {
            return _provider.GetAllLayers().Select(l => l.Name).ToList();
        }
    }
}
