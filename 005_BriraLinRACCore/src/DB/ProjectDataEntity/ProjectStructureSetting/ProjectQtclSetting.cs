/*
 * Extends BaseStructureSetting with three string properties, Sjmc, Sjdj and Qtmc. Each is a plain
 * get/set pair over its own field, starts null, and is stored without checks.
 */
namespace BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting
{
    public class ProjectQtclSetting : BaseStructureSetting
    {
        public ProjectQtclSetting ()
        {
        }
        private string m_sjmc;
        public string Sjmc {
			get {
				return m_sjmc;
			}
			set {
				m_sjmc = value;
			}
        }
        private string m_sjdj;
        public string Sjdj {
			get {
				return m_sjdj;
			}
			set {
				m_sjdj = value;
			}
        }
        private string m_qtmc;
        public string Qtmc {
			get {
				return m_qtmc;
			}
			set {
				m_qtmc = value;
			}
        }
    }
}
