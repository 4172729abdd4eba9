using System;
using System.Globalization;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.Services.Geometry
{
    /// <summary>
    /// The names of the properties the exterior-wall judgement reads of a wall component: the code
    /// it was given (墙编码), whether it is exterior (外墙: 是/否), its name.
    /// </summary>
    public static class CommonPropertyManager
    {
        public static class ProjectPropertyDefine
        {
            public const string Pro_WallLuanMask = "墙编码";
            public const string Pro_WallLuanExterior = "外墙";
        }

        public static class CommonPropertyDefine
        {
            public const string CommonProps_Name = "名称";
        }
    }

    /// <summary>
    /// A component's property by name as text.
    /// </summary>
    public static class PropertyManagerExtensions
    {
        /// <summary>
        /// The property's value as the project keeps it: its text, else its number; empty when the
        /// component has no such property.
        /// </summary>
        public static string GetPropertyValue(this IPropertyManager manager, ModelInstance instance, ComponentCategory category, string name)
        {
            var property = manager == null || instance == null ? null : manager.GetProperty(instance, name);
            if (property == null) return string.Empty;
            return !string.IsNullOrEmpty(property.Text) ? property.Text : property.Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The property's text; the component's name for its name property; empty when it has none.
        /// </summary>
        public static string GetPropertyStringValue(this IPropertyManager manager, ModelInstance instance, ComponentCategory category, string name)
        {
            if (instance != null && name == CommonPropertyManager.CommonPropertyDefine.CommonProps_Name && instance.ComponentDef != null)
            {
                return instance.ComponentDef.Name ?? string.Empty;
            }
            var property = manager == null || instance == null ? null : manager.GetProperty(instance, name);
            return property == null ? string.Empty : property.Text ?? string.Empty;
        }
    }
}
