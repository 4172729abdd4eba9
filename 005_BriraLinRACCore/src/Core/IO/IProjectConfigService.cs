/*
 * Writes the project configuration of an IRevitModel to the named file.
 */
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Core.Core.IO
{
    public interface IProjectConfigService
    {
        void SaveProjectConfig(IRevitModel revitModel, string fileName);
    }
}
