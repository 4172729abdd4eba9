using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting
{
    /// <summary>
    /// Any one project structure setting (Tcl, Qtcl, Kzdj, Jdff or Jglx), as the structure
    /// settings screen passes them to and from the project's settings manager.
    /// </summary>
    public abstract class ProjectStructureSetting
    {
        private readonly IList<ProjectStructureSetting> items = new List<ProjectStructureSetting>();

        /// <summary>
        /// The setting's name among the project's parameters, and the property it sets within its group.
        /// </summary>
        public string Name { get; set; }

        public string PropertyName { get; set; }

        /// <summary>
        /// The settings a group of settings holds.
        /// </summary>
        public IList<ProjectStructureSetting> Items
        {
            get { return items; }
        }

        /// <summary>
        /// The first setting of the group that matches; null when none does.
        /// </summary>
        public ProjectStructureSetting Find(Predicate<ProjectStructureSetting> match)
        {
            return items.FirstOrDefault(i => match(i));
        }

        /// <summary>
        /// A copy of the setting to edit without changing the project's.
        /// </summary>
        public ProjectStructureSetting Clone()
        {
            return (ProjectStructureSetting)MemberwiseClone();
        }
    }

    /// <summary>
    /// A general setting of a group: the value of its property.
    /// </summary>
    public class ProjectStructureGeneralSetting : ProjectStructureSetting
    {
        public string PropertyValue { get; set; }
    }
}
