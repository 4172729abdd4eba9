using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.Helpers.UIHelper.RvtHelpers
{
    /// <summary>
    /// What the ribbon builder records about the panels it creates: the panels of each add-in and
    /// the custom properties of their items (the command type a button runs).
    /// </summary>
    public static class AddinPanelProvider
    {
        /// <summary>
        /// Name of the custom property that holds the full name of a button's command type.
        /// </summary>
        public const string CommandTypeAttribName = "CommandType";

        private static readonly Dictionary<Guid, List<RibbonPanel>> loadedPanels = new Dictionary<Guid, List<RibbonPanel>>();
        private static readonly ConditionalWeakTable<object, Dictionary<string, string>> customProperties = new ConditionalWeakTable<object, Dictionary<string, string>>();

        /// <summary>
        /// Config name under which the update check is set up; while none is set the check runs
        /// from the command.
        /// </summary>
        public static string CheckUpdateInfoConfigName { get; set; }

        /// <summary>
        /// A panel is named after the type that defines it.
        /// </summary>
        public static string GetPanelName(Type panelType)
        {
            return panelType.Name;
        }

        public static void AddLoadedPanel(this AddInId addInId, RibbonPanel panel)
        {
            List<RibbonPanel> panels;
            if (!loadedPanels.TryGetValue(addInId.GetGUID(), out panels))
            {
                panels = new List<RibbonPanel>();
                loadedPanels[addInId.GetGUID()] = panels;
            }
            panels.Add(panel);
        }

        public static IList<RibbonPanel> LoadedPanels(this AddInId addInId)
        {
            List<RibbonPanel> panels;
            return loadedPanels.TryGetValue(addInId.GetGUID(), out panels) ? panels : new List<RibbonPanel>();
        }

        public static RibbonPanel FindPanel(this IEnumerable<RibbonPanel> panels, string name)
        {
            return panels.FirstOrDefault(panel => panel.Name == name);
        }

        public static void SetCustomPropertyValue(this RibbonItem item, string name, string value)
        {
            SetValue(item, name, value);
        }

        public static void SetCustomPropertyValue(this RibbonPanel panel, string name, string value)
        {
            SetValue(panel, name, value);
        }

        public static string GetCustomPropertyValue(this RibbonItem item, string name)
        {
            return GetValue(item, name);
        }

        public static string GetCustomPropertyValue(this RibbonPanel panel, string name)
        {
            return GetValue(panel, name);
        }

        private static void SetValue(object owner, string name, string value)
        {
            customProperties.GetOrCreateValue(owner)[name] = value;
        }

        private static string GetValue(object owner, string name)
        {
            Dictionary<string, string> values;
            string value;
            if (customProperties.TryGetValue(owner, out values) && values.TryGetValue(name, out value))
            {
                return value;
            }
            return null;
        }
    }
}
