/*
 * Loads and saves the project's method-of-work data through a database operator passed in on each
 * call.
 */
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Core.Core.IO
{
    public interface IQcFileService
    {
        void LoadProjectMethodOfWork(IDbOperator dbOperator);
        void SaveProjectMethodOfWork(IDbOperator dbOperator);
    }
}
