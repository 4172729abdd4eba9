/*
 * Extends BaseStructureSetting with three string properties, Clmc, Qddj and Jbzz. Each is a plain
 * get/set pair over its own field, starts null, and is stored without checks.
 */
namespace BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting
{
    public class ProjectTclSetting : BaseStructureSetting
    {
        public ProjectTclSetting ()
        {
        }
        private string m_clmc;
        public string Clmc {
			get {
				return m_clmc;
			}
			set {
				m_clmc = value;
			}
        }
        private string m_qddj;
        public string Qddj {
			get {
				return m_qddj;
			}
			set {
				m_qddj = value;
			}
        }
        private string m_jbzz;
        public string Jbzz {
			get {
				return m_jbzz;
			}
			set {
				m_jbzz = value;
			}
        }
    }
}
