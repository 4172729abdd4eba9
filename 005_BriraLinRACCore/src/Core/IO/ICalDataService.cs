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
        /// Reads the automatic work-method templates of a calculation database through the operator.
        /// </summary>
        void LoadAutoMethod(IDbOperator linker, CalDbData dbData);
        /// <summary>
        /// Writes the automatic work-method templates (bill or quota ones) through the operator.
        /// </summary>
        void SaveAutoMethod(IDbOperator linker, CalDbData data, bool isQd = true);
        
    }
}
