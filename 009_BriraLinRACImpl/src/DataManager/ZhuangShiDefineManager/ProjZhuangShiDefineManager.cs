using System.Collections.Generic;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.ZhuangShiDefineManager;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;

namespace BriraLin.RAC.Impl.DataManager.ZhuangShiDefineManager
{
    /// <summary>
    /// A project's finish (装饰) defines and the layers chosen for them; the project data service
    /// loads and saves them.
    /// </summary>
    public class ProjZhuangShiDefineManager : IProjZhuangShiDefineManager
    {
        private readonly IList<Layer> _selectedLayers = new List<Layer>();
        private readonly IList<ZhuangShiDefine> _zhuangShiDefines = new List<ZhuangShiDefine>();

        public ProjZhuangShiDefineManager(IRevitModel revitModel)
        {
        }

        public IList<Layer> SelectedLayers
        {
            get { return _selectedLayers; }
        }

        public IList<ZhuangShiDefine> ZhuangShiDefines
        {
            get { return _zhuangShiDefines; }
        }
    }
}
