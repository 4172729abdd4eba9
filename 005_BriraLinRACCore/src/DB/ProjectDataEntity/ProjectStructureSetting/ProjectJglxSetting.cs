/*
 * Extends ProjectStructureSetting with a ConstructTypeID and a Code string, and offers a copy
 * constructor as well as a default one.
 */
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting
{
    public class ProjectJglxSetting : ProjectStructureSetting
    {
        public ProjectJglxSetting ()
        {
        }
        /// <summary>
        /// Copies only ConstructTypeId and Code from c, so base-class state is not copied here; a
        /// null c throws NullReferenceException.
        /// </summary>
        public ProjectJglxSetting (ProjectJglxSetting c)
        {
			m_constructtypeid = c.ConstructTypeId;
			m_code = c.Code;
        }
        private ConstructTypeID m_constructtypeid;
        public ConstructTypeID ConstructTypeId
        {
			get
			{
				return m_constructtypeid;
			}
			set
			{
				m_constructtypeid = value;
			}
        }
        private string m_code;
        public string Code
        {
			get
			{
				return m_code;
			}
			set
			{
				m_code = value;
			}
        }
    }
}
