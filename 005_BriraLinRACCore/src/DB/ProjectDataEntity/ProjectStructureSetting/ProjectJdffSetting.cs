/*
 * Extends BaseStructureSetting with a list of ConstructTypeID values and a single Jdff string.
 * Both are plain settable properties that start null, and the list setter keeps the caller's
 * reference rather than a copy.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting
{
    public class ProjectJdffSetting : BaseStructureSetting
    {
        public ProjectJdffSetting ()
        {
        }
        private IList<ConstructTypeID> m_constructtypeids;
        public IList<ConstructTypeID> ConstructTypeIds {
			get {
				return m_constructtypeids;
			}
			set {
				m_constructtypeids = value;
			}
        }
        private string m_jdff;
        public string Jdff {
			get {
				return m_jdff;
			}
			set {
				m_jdff = value;
			}
        }
    }
}
