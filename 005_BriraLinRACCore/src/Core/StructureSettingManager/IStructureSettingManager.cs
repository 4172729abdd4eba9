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

        void Clear();
    }
}
