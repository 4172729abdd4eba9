/*
 * Saves, saves to a new path, or loads an IRevitModel's project; only SaveAsProject takes a path.
 */
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Core.Core.IO
{
    public interface IProjectService
    {
        void SaveProject(IRevitModel revitModel);
        void SaveAsProject(IRevitModel revitModel, string filePath);
        void LoadProject(IRevitModel revitModel);

    }
}
