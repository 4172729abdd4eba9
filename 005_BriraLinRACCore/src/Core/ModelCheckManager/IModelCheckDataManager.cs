/*
 * Declares a store that exposes model-check data as a list and can clear it.
 */
using BriraLin.RAC.Core.DB.ModelCheck;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.ModelCheckManager
{
    public interface IModelCheckDataManager
    {
        IList<ModelCheckData> ModelCheckDatas { get; }
        void Clear();
    }
}
