using System.Collections.Generic;
using BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting;

namespace BriraLin.RAC.Core.DB.Project
{
    /// <summary>
    /// A project as its property adapters read it: its parameters (structure settings), by name.
    /// </summary>
    public interface IProject
    {
        List<ProjectStructureSetting> ProjectParameters { get; }
    }
}
