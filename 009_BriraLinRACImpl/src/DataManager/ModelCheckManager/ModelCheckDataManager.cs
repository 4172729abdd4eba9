/*
 * Holds one shared, in-memory list of model check data. The property exposes the same list the
 * field holds, so Clear also empties it for any caller already holding that reference.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.ModelCheckManager;
using BriraLin.RAC.Core.DB.ModelCheck;

namespace BriraLin.RAC.Impl.DataManager.ModelCheckManager
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IModelCheckDataManager))]
    public class ModelCheckDataManager : IModelCheckDataManager
    {
        IList<ModelCheckData> modelCheckDatas;

        internal ModelCheckDataManager()
        {
            this.modelCheckDatas = new List<ModelCheckData>();
            this.ModelCheckDatas = this.modelCheckDatas;
        }

        public IList<ModelCheckData> ModelCheckDatas { get; private set; }

        public void Clear()
        {
            this.modelCheckDatas.Clear();
        }
    }
}
