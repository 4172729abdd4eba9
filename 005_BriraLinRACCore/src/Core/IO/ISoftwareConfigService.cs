/*
 * Loads each kind of software configuration through a database operator passed in on each call,
 * except LoadMappingPlanDatas, which takes no operator; Clear is declared beside the loaders.
 */
using BriraLin.Framework.Database;

namespace BriraLin.RAC.Core.Core.IO
{
    public interface ISoftwareConfigService
    {
        void LoadCalRule(IDbOperator dbOperator);
        void LoadComponent(IDbOperator dbOperator);
        void LoadLocalRule(IDbOperator dbOperator);
        void LoadMeasureItem(IDbOperator dbOperator);
        void LoadProjAttribute(IDbOperator dbOperator);
        void LoadStratumItem(IDbOperator dbOperator);
        void LoadStructureSet(IDbOperator dbOperator);
        void LoadModelCheckData(IDbOperator dbOperator);
        void LoadMappingPlanDatas();
        void Clear();
    }
}
