using System.Collections.Generic;
using BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting;

namespace BriraLin.RAC.Core.Core.StructureSettingManager
{
    /// <summary>
    /// The system's default structure settings, one list per kind: beam-column-wall fillings (Tcl),
    /// wall fillings (Qtcl), column bottoms (Kzdj), structure grids (Jdff) and structure types (Jglx).
    /// </summary>
    public class StructureSetting
    {
        public StructureSetting()
        {
            StructureSettingTcls = new List<ProjectTclSetting>();
            StructureSettingQtcls = new List<ProjectQtclSetting>();
            StructureSettingKzdjs = new List<ProjectKzdjSetting>();
            StructureSettingJdffs = new List<ProjectJdffSetting>();
            StructureSettingJglxs = new List<ProjectJglxSetting>();
        }

        public IList<ProjectTclSetting> StructureSettingTcls { get; private set; }

        public IList<ProjectQtclSetting> StructureSettingQtcls { get; private set; }

        public IList<ProjectKzdjSetting> StructureSettingKzdjs { get; private set; }

        public IList<ProjectJdffSetting> StructureSettingJdffs { get; private set; }

        public IList<ProjectJglxSetting> StructureSettingJglxs { get; private set; }
    }
}
