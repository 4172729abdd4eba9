using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Models;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Models
{
    /// <summary>
    /// Walks the project's walls for the ring beams they carry (the ring-beam components that are
    /// their children).
    /// </summary>
    public class WallQuanLiangTraversalProvider
    {
        private readonly BaseCommonProvider _provider;

        public WallQuanLiangTraversalProvider(BaseCommonProvider provider)
        {
            _provider = provider;
        }

        /// <summary>
        /// The walls that carry ring beams, each with its beams; returns how many beams they carry.
        /// </summary>
        public int TraversalQuanLiangInfo(out IList<ViewQuanLiangLayoutInfo> infoLists)
        {
            infoLists = new List<ViewQuanLiangLayoutInfo>();
            if (_provider.ModelComponentManager == null)
            {
                return 0;
            }
            IList<ModelInstance> beams = _provider.ModelComponentManager.GetComponentInstances(ComponentType.QuanLiang);
            foreach (ModelInstance wall in _provider.GetAllQiTiWallsInLayer(null))
            {
                var carried = beams.Where(b => b.ParentId == wall.Id).ToList();
                if (carried.Count > 0)
                {
                    infoLists.Add(new ViewQuanLiangLayoutInfo { Wall = wall, QuanLiangs = carried });
                }
            }
            return infoLists.Sum(i => i.QuanLiangs.Count);
        }
    }
}
