/*
 * Links each StructSettingType to one of the manager's five typed setting lists, for reading or
 * for replacing. GetStructureSetting returns a new list of base-type settings built from the
 * chosen list. UpdateSetting keeps the manager's own list object and swaps only its contents. A
 * type outside the five throws ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.StructureSettingManager;
using BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting;

namespace BriraLin.RAC.Core.Service
{
    /// <summary>
    /// Reads and replaces one kind of the project's structure settings as a list of settings.
    /// </summary>
    public static class StructureSettingExtensions
    {
        /// <summary>
        /// A copy of the project's list of that kind.
        /// </summary>
        public static IList<ProjectStructureSetting> GetStructureSetting(this IProjectStructureSettingManager manager, StructSettingType type)
        {
            switch (type)
            {
                case StructSettingType.Tongcls:
                    // Cast plus ToList builds a new list, so adding to or removing from the result
                    // changes the project only once it goes through UpdateSetting.
                    return manager.ProjectTclSettings.Cast<ProjectStructureSetting>().ToList();
                case StructSettingType.Qtcls:
                    return manager.ProjectQtclSettings.Cast<ProjectStructureSetting>().ToList();
                case StructSettingType.Kzdjs:
                    return manager.ProjectKzdjSettings.Cast<ProjectStructureSetting>().ToList();
                case StructSettingType.Jdffs:
                    return manager.ProjectJdffSettings.Cast<ProjectStructureSetting>().ToList();
                case StructSettingType.Jglx:
                    return manager.ProjectJglxSettings.Cast<ProjectStructureSetting>().ToList();
                default:
                    throw new ArgumentOutOfRangeException("type");
            }
        }

        /// <summary>
        /// Makes the given settings the project's list of that kind.
        /// </summary>
        public static void UpdateSetting(this IProjectStructureSettingManager manager, StructSettingType type, IList<ProjectStructureSetting> settings)
        {
            switch (type)
            {
                case StructSettingType.Tongcls:
                    Replace(manager.ProjectTclSettings, settings);
                    break;
                case StructSettingType.Qtcls:
                    Replace(manager.ProjectQtclSettings, settings);
                    break;
                case StructSettingType.Kzdjs:
                    Replace(manager.ProjectKzdjSettings, settings);
                    break;
                case StructSettingType.Jdffs:
                    Replace(manager.ProjectJdffSettings, settings);
                    break;
                case StructSettingType.Jglx:
                    Replace(manager.ProjectJglxSettings, settings);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("type");
            }
        }

        /// <summary>
        /// T is the element type of the chosen manager list, and each setting must be of that type.
        /// </summary>
        private static void Replace<T>(IList<T> target, IList<ProjectStructureSetting> settings) where T : ProjectStructureSetting
        {
            // Every item is cast and copied before Clear. A setting of the wrong kind therefore
            // throws before the target is emptied, and the target keeps its old items. Passing the
            // target itself as settings also works, because the copy is taken before Clear empties
            // it.
            var items = settings.Cast<T>().ToList();
            target.Clear();
            foreach (var item in items)
                target.Add(item);
        }
    }
}
