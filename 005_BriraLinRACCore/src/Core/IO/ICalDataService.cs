using BriraLin.Framework.Database;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Core.Core.IO
{
    public interface ICalDataService
    {
        /// <summary>
        /// Each Load method reads one table set through the operator into the shared CalDbData.
        /// </summary>
        void LoadOutputRules(IDbOperator dbOperator, CalDbData calDbData);
        void LoadBasicCoversion(IDbOperator dbOperator, CalDbData calDbData);
        void LoadDefaultProjInfoValue(IDbOperator dbOperator, CalDbData calDbData);
        void LoadDefaultDeductionRule(IDbOperator dbOperator, CalDbData calDbData);
        void LoadDefaultParamRule(IDbOperator dbOperator, CalDbData calDbData);
        void LoadQdChapterItem(IDbOperator dbOperator, CalDbData calDbData);
        void LoadDeChapterItem(IDbOperator dbOperator, CalDbData calDbData);
 
        /// <summary>
        /// The auto-method loaders read from a file path and fill the given model.
        /// </summary>
        void LoadAutoMethod(string filePath, IRevitModel revitModel);
        void LoadQdAutoMethod(string filePath, IRevitModel revitModel);
        void LoadDeAutoMethod(string filePath, IRevitModel revitModel);
        /// <summary>
        /// Saving takes the model first and the path second, the reverse of loading.
        /// </summary>
        void SaveAutoMethod(IRevitModel revitModel, string filePath);
        
    }
}
