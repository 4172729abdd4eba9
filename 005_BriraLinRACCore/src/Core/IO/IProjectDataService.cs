/*
 * Saves an IRevitModel's project data to a path; loading from a path returns a bool.
 */
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Core.Core.IO
{
    public interface IProjectDataService
    {
        void SaveProjectData(IRevitModel revitModel, string filePath);
        bool LoadProjectData(IRevitModel revitModel, string filePath);
    }
}
