/*
 * Saves and loads calculated results for an IRevitModel; each operation has one overload with an
 * explicit file path and one without.
 */
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Core.Core.IO
{
    public interface ICalculatedResultService
    {
        void SaveCalculatedResult(IRevitModel revitModel);
        void SaveCalculatedResult(IRevitModel revitModel, string filePath);
        void LoadCalculatedResult(IRevitModel revitModel);
        void LoadCalculatedResult(IRevitModel revitModel, string filePath);

    }
}
