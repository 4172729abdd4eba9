/*
 * Extends BaseStructureSetting with a list of ConstructTypeID values and an integer Kzdj. The list
 * starts null and its setter keeps the caller's reference, while Kzdj starts at zero and takes any
 * int unchecked.
 */
using BriraLin.RAC.Core.DB.Component.Types;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting
{
    public class ProjectKzdjSetting : BaseStructureSetting
    {
        public ProjectKzdjSetting ()
        {
        }
        private IList<ConstructTypeID> m_constructtypeids;
        public IList<ConstructTypeID> ConstructTypeIds
        {
			get
			{
				return m_constructtypeids;
			}
			set
			{
				m_constructtypeids = value;
			}
        }
        private int m_kzdj;
        public int Kzdj
        {
			get
			{
				return m_kzdj;
			}
			set
			{
				m_kzdj = value;
			}
        }
    }
}
