using System.Collections.Generic;
using BriraLin.RAC.Core.DB.ProjectDataEntity;

namespace BriraLin.RAC.Core.Core.StructureSettingManager
{
    /// <summary>
    /// Base structure lists, separate from the per-project settings.
    /// </summary>
    public interface IStructureSettingManager
    {
        IList<ConstructCl> ClList { get; }

        IList<ConstructJdff> JdffList { get; }

        IList<ConstructKz> KzList { get; }

        /// <summary>
        /// The system's default structure settings, which a project's own settings override.
        /// </summary>
        StructureSetting StructureSetting { get; }

        void Clear();
    }
}
